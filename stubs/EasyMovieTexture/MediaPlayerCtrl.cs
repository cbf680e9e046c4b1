// Stand-in for Easy Movie Texture's MediaPlayerCtrl: no decoder; a video "plays" for
// VideoLengthFrames frames of the engine's loop and then raises OnEnd.
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
    enum MEDIAPLAYER_STATE
    {
        NOT_READY,
        READY,
        END,
        PLAYING,
        STOPPED
    }

    public delegate void VideoEnd();

    public VideoEnd OnEnd;
    public string m_strFileName;
    public bool m_bAutoPlay = true;
    // Stand-in only: the video's length in frames (a scene or host sets it; 90 frames = 3 s at 30 fps).
    public int VideoLengthFrames = 90;

    MEDIAPLAYER_STATE state = MEDIAPLAYER_STATE.NOT_READY;
    int frame;

    void Start()
    {
        if (!string.IsNullOrEmpty(m_strFileName))
            Load(m_strFileName);
        if (m_bAutoPlay)
            Play();
    }

    public void Load(string strFileName)
    {
        m_strFileName = strFileName;
        frame = 0;
        state = MEDIAPLAYER_STATE.READY;
    }

    public void Play()
    {
        if (state == MEDIAPLAYER_STATE.END || state == MEDIAPLAYER_STATE.STOPPED)
            frame = 0;
        state = MEDIAPLAYER_STATE.PLAYING;
    }

    public void Stop()
    {
        state = MEDIAPLAYER_STATE.STOPPED;
        frame = 0;
    }

    public void DeleteVideoTexture()
    {
    }

    void Update()
    {
        if (state != MEDIAPLAYER_STATE.PLAYING || ++frame < VideoLengthFrames)
            return;
        state = MEDIAPLAYER_STATE.END;
        if (OnEnd != null)
            OnEnd();
    }
}

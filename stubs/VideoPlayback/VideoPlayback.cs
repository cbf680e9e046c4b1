// Stand-in for the Vuforia VideoPlayback sample: a video on an image target. No decoder: the
// player is READY once a path is set and only keeps its play state.
using UnityEngine;

public class VideoPlayerHelper
{
    public enum MediaState
    {
        PAUSED,
        STOPPED,
        PLAYING,
        READY,
        NOT_READY,
        PLAYING_FULLSCREEN
    }

    readonly VideoPlaybackBehaviour owner;
    MediaState state = MediaState.NOT_READY;

    public VideoPlayerHelper(VideoPlaybackBehaviour owner)
    {
        this.owner = owner;
    }

    public bool IsPlayableOnTexture()
    {
        return true;
    }

    public MediaState GetStatus()
    {
        if (state == MediaState.NOT_READY && !string.IsNullOrEmpty(owner.m_path))
            state = MediaState.READY;
        return state;
    }

    public bool Play(bool fullScreen, float seekPosition)
    {
        if (GetStatus() == MediaState.NOT_READY)
            return false;
        state = fullScreen ? MediaState.PLAYING_FULLSCREEN : MediaState.PLAYING;
        return true;
    }

    public bool Stop()
    {
        if (GetStatus() == MediaState.NOT_READY)
            return false;
        state = MediaState.STOPPED;
        return true;
    }
}

public class VideoPlaybackBehaviour : MonoBehaviour
{
    public string m_path;
    public bool AutoPlay = true;
    VideoPlayerHelper player;

    public VideoPlayerHelper VideoPlayer
    {
        get { return player ?? (player = new VideoPlayerHelper(this)); }
    }
}

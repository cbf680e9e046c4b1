/*
 * Plays story music for a book and goods pair through a PlatformAudioPlayer, and tracks which
 * track is current and whether it is paused. Awake builds the player objects and must run before
 * the play, seek, pause and time members, because those use the platform player without a null
 * check. PlayMusic takes its file path from the audition cache or from the downloader. It then
 * resumes the paused current track or stops and starts the new file, and StopMusic clears the
 * current ids so the next request starts fresh.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using Mirenor.Player;

namespace Mirenor.TalnoDex.IAP.Content
{
    public class MusicNativePlayer : SingletonComponent<MusicNativePlayer>
    {
        /// <summary>
        /// The values are bit masks: Load is 0, Play is 2, IsPause is 8, and Stop is 2|4|8 = 14, so
        /// Stop also carries the Play and IsPause bits.
        /// </summary>
        public enum PlayStatus
        {
            Load = 0,
            Play = (1 << 1),
            IsPause = (1 << 3),
            Stop = (1 << 1 | 1 << 2 | 1 << 3)
        }
        

        AudioSource unityPlayer;

        public PlayStatus Status { get; private set; }
        
        /// <summary>
        /// Until Awake has created the platform player, these three properties report false instead
        /// of throwing.
        /// </summary>
        public bool IsPlaying { get { return (null != platform) ? platform.IsPlaying() : false; } }
        public bool IsPause { get { return (null != platform) ? platform.IsPause() : false; } }
        public bool IsStop { get { return (null != platform) ? platform.IsStop() : false; } }

        public void Awake()
        {
            GameObject gobj = new GameObject("unityAudioPlayer");
            unityPlayer = gobj.AddComponent<AudioSource>();
            // -1 marks that no track is current, so the first PlayMusic call never takes the
            // resume branch.
            CurPlayMusicBookId = -1;
            CurPlayMusicGoodsId = -1;
            platform = gobj.AddComponent<PlatformAudioPlayer>();
            CurMusicPause = true;
            Status = PlayStatus.Stop;
            
        }




        
        float curMusicProrgess = 0;
        float curMusicTotalTime = 0;

        /// <summary>
        /// CurTime and TotalTime read straight from the platform player; the curMusicProrgess and
        /// curMusicTotalTime fields above are not used here.
        /// </summary>
        public float CurTime
        {
            get { return platform.CurTime; }
        }

        public float TotalTime
        {
            get { return platform.TotalTime; }
        }

        PlatformAudioPlayer platform;

        public int CurPlayMusicBookId { get; private set; }
        public int CurPlayMusicGoodsId { get; private set; }
        public bool CurMusicPause { get; private set; }

        public void PlayMusic(int bookId, int goodsId, bool audition)
        {
            string filePath = string.Empty;
            // Audition requests play from the preview cache, and full requests play the file the
            // downloader stored for that book and goods id.
            if (audition == true)
            {
                filePath = Mirenor.TalnoDex.Utils.GetStoryAuditionCachePath(bookId, goodsId);
            }
            else
            {
                filePath = TalnoDex.SingletonComponent<IAPContentDownloader>.Instance.GetDownFilePath(bookId, goodsId);
            }

            Status = PlayStatus.Load;
            // Resume only when the same pair is requested again while the platform reports a
            // pause. For example, after pausing book 5 goods 12, PlayMusic(5, 12, ...) continues
            // from the pause point, while any other pair restarts from the file.
            if (CurPlayMusicBookId == bookId && CurPlayMusicGoodsId == goodsId && IsPause)
            {
                ResumeMusic();
            }
            else
            {
                CurPlayMusicBookId = bookId;
                CurPlayMusicGoodsId = goodsId;
                PlayMusic(filePath);
            }
        }




        /// <summary>
        /// Plays the music.
        /// </summary>
        /// <param name="filePath">File path.</param>
        void PlayMusic(string filePath)
        {

            Status = PlayStatus.Load;
            // Stopping first ends whatever track was playing before the new file starts.
            platform.Stop();
            platform.Play(filePath);
            Status = PlayStatus.Play;
            CurMusicPause = false;
        }

        public void SeekMusicToPercent(float percent)
        {
            Debug.Log("SeekPlatformMusicToPercent");
            platform.SeekTo(percent);
            Status = PlayStatus.Play;
            CurMusicPause = false;
        }

        /// <summary>
        /// Pauses the music.
        /// </summary>
        public void PauseMusic()
        {
            platform.Pause();
            Status = PlayStatus.IsPause;
            CurMusicPause = true;
        }

        /// <summary>
        /// Resumes the music.
        /// </summary>
        public void ResumeMusic()
        {
            platform.Resume();
            Status = PlayStatus.Play;
            CurMusicPause = false;
        }

        /// <summary>
        /// Stops the music.
        /// </summary>
        public void StopMusic()
        {
            // Because the ids are reset to -1, a later PlayMusic with the old pair reloads the
            // file instead of resuming.
            platform.Stop();
            CurPlayMusicBookId = -1;
            CurPlayMusicGoodsId = -1;
            curMusicProrgess = 0;
            Status = PlayStatus.Stop;
            CurMusicPause = false;
        }


        IEnumerator PlayMusicAtUnityEditor(string filepath)
        {
            if (unityPlayer.isPlaying)
            {
                unityPlayer.Stop();
            }

            filepath = "file://" + filepath;

            WWW www = new WWW(filepath);

            yield return www;
            if (string.IsNullOrEmpty(www.error))
            {
                if (www.audioClip != null)
                {
                    unityPlayer.clip = www.audioClip;
                    unityPlayer.time = 0;
                    unityPlayer.Play();
                    curMusicTotalTime = unityPlayer.clip.length;
                    CurMusicPause = false;
                    www.Dispose();
                    Status = PlayStatus.Play;
                }
            }
            else
            {
                Debug.Log(www.error);
            }
        }

        public void Update()
        {

        }
    }
}

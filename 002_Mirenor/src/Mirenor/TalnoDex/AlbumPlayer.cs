/*
 * Plays the audio of one goods item: the full story for a bought item, or a preview for one that
 * is not bought. PlayMusic picks the item and plays at once when its file is on disk. Otherwise it
 * starts a download, through IAPContentDownloader for bought files or through an
 * HttpDataDownLoader into the preview cache. Reading Progress during a download polls
 * UpdateDownloadStatus, which starts playback once the file is there. Status holds a cached state
 * that its getter reconciles on each read with the download pools or with MusicNativePlayer.
 */
using System;
using UnityEngine;
using Mirenor.TalnoDex.Http;
using Mirenor.TalnoDex.IAP.Content;
using System.IO;
using Mirenor.Passport;


namespace Mirenor.TalnoDex
{
    public class AlbumPlayer : Singleton<AlbumPlayer>
    {
        public enum PlayStatus
        {
            None,
            Download,
            Play,
            Pause,
        }

        /// <summary>
        /// This is a cached value. The Status getter rewrites it on each read from the downloader
        /// pools or from the native player.
        /// </summary>
        private PlayStatus _status;
        // 试听文件Loader
        private HttpDataDownLoader _httpDataDownLoader;
        public GoodsInfo CurGoodsInfo
        {
            get;
            private set;
        }

        /// <summary>
        /// CurGoodsInfo must already be set by PlayMusic before Status or Progress is read in the
        /// Download state, because both read it.
        /// </summary>
        public PlayStatus Status
        {
            get
            {
                // A preview download stays in Download until UpdateDownloadStatus ends it. Only
                // bought items are checked against the pools here.
                if (_status == PlayStatus.Download)
                {
                    // status 可能为下载，但现在插播线可能已经取消了该文件的下载
                    if (CurGoodsInfo.user_goods == true &&                                                                    // 是已购物品
                        SingletonComponent<IAPContentDownloader>.Instance.IsInDownloadPool(CurGoodsInfo.book_id, CurGoodsInfo.id) == false &&  // 不在下载池中
                        SingletonComponent<IAPContentDownloader>.Instance.IsInPreDownloadPool(CurGoodsInfo.book_id, CurGoodsInfo.id) == false)  // 不在预下载池中
                    {
                        _status = PlayStatus.None;
                    }
                }
                else
                {
                    // PlayStatus在MusicPlayer类中、也需要更新
                    if (SingletonComponent<MusicNativePlayer>.Instance.IsPlaying)
                    {
                        _status = PlayStatus.Play;
                    }
                    else if (SingletonComponent<MusicNativePlayer>.Instance.IsPause)
                    {
                        _status = PlayStatus.Pause;
                    }
                    else if (SingletonComponent<MusicNativePlayer>.Instance.IsStop)
                    {
                        _status = PlayStatus.None;
                    }
                }
                // Outside Download, if the player reports none of playing, paused or stopped, the
                // previous value is returned unchanged.
                return _status;
            }
            set
            {
                _status = value;
            }
        }

        public void PlayMusic(GoodsInfo dataInfo)
        {
            if (dataInfo == null)
            {
                Debug.LogError("datainfo can't be null!");
                return;
            }
            // Picking the item that is already playing does nothing. Any other pick restarts
            // playback, including the same item while it is paused.
            if (CurGoodsInfo != null && SingletonComponent<MusicNativePlayer>.Instance.IsPlaying && GoodsInfoEx.CompareTo(CurGoodsInfo, dataInfo))
            {
                return;
            }
            CurGoodsInfo = dataInfo;
            StopMusic();
            if (dataInfo.user_goods)
            {
                PlayStory();
            }
            else 
            {
                PlayAudition();
            }
        }

        private void PlayStory()
        {
            // When the file is missing, the download starts at once on a local-area network, after
            // a confirm dialog on a carrier network, and not at all offline. Playback then waits
            // for UpdateDownloadStatus.
            if (!SingletonComponent<IAPContentDownloader>.Instance.IsDownloaded(CurGoodsInfo.book_id, CurGoodsInfo.id))
            {
                var curNetReachability = Application.internetReachability;
                if (curNetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
                {
                    // 运营商网络下载提示
                    var content = string.Format(LocalLanguage.CARRIR_NETWORK_TIPS_CONTENT, CurGoodsInfo.name);
                    FairyGUIEx.FairyGUIUtils.ShowTipsPanel(LocalLanguage.CARRIR_NETWORK_TIPS_TITLE, content, LocalLanguage.Download_Panel_Confirm, LocalLanguage.Download_Panel_Cancel, () =>
                    {
                        SingletonComponent<IAPContentDownloader>.Instance.DownLoadMusicFile(CurGoodsInfo.book_id, CurGoodsInfo.id);
                        Status = PlayStatus.Download;
                    }, null);
                }
                else if (curNetReachability == NetworkReachability.NotReachable)
                {
                    FairyGUIEx.FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.UNREACHABLE_NETWORK, null);
                }
                else
                {
                    SingletonComponent<IAPContentDownloader>.Instance.DownLoadMusicFile(CurGoodsInfo.book_id, CurGoodsInfo.id);
                    Status = PlayStatus.Download;
                }
                return;
            }
            else
            {
                // The third argument is false here and true for previews in PlayAudition.
                SingletonComponent<MusicNativePlayer>.Instance.PlayMusic(CurGoodsInfo.book_id, CurGoodsInfo.id, false);
                Status = PlayStatus.Play;
                Singleton<DataCollectHandler>.Instance.Event("click_star" + CurGoodsInfo.book_id + "_" + CurGoodsInfo.id);
            }
        }

        private void PlayAudition()
        {
            string filePath = Utils.GetStoryAuditionCachePath(CurGoodsInfo.book_id, CurGoodsInfo.id);
            if (File.Exists(filePath))
            {
                SingletonComponent<MusicNativePlayer>.Instance.PlayMusic(CurGoodsInfo.book_id, CurGoodsInfo.id, true);
                Status = PlayStatus.Play;
                Singleton<DataCollectHandler>.Instance.Event("click_star" + CurGoodsInfo.book_id + "_" + CurGoodsInfo.id);
            }
            else
            {
                // 开始下载
                string updateFileDir = ResPathsDefine.AuditionFileTmpPath + CurGoodsInfo.book_id;
                if (!Directory.Exists(updateFileDir))
                {
                    Directory.CreateDirectory(updateFileDir);
                }
                if (_httpDataDownLoader != null)
                {
                    // 在下载状态下
                    if (filePath == _httpDataDownLoader.SavePath && !_httpDataDownLoader.IsDone)
                    {
                        // 点击同一个去下载，不动作
                        return;
                    }
                    // A finished download, or one for another file, is cancelled before the new
                    // loader replaces it.
                    _httpDataDownLoader.CancelTask();
                }
                _httpDataDownLoader = new HttpDataDownLoader(CurGoodsInfo.audition, 60000, true, filePath);
                Status = PlayStatus.Download;
            }
        }

        public void StopMusic()
        {
            // This only pauses the native player.
            SingletonComponent<MusicNativePlayer>.Instance.PauseMusic();
        }

        /// <summary>
        /// Only a preview download is cancelled here. A bought item's download in
        /// IAPContentDownloader is left running.
        /// </summary>
        public void Reset()
        {
            if (_httpDataDownLoader != null)
            {
                _httpDataDownLoader.CancelTask();
                _httpDataDownLoader = null;
            }
            Status = PlayStatus.None;
        }

        /// <summary>
        /// This runs only from Progress while Status is Download, so it is what moves a finished
        /// download into playback.
        /// </summary>
        private void UpdateDownloadStatus()
        {
            if (CurGoodsInfo.user_goods)
            {
                if (SingletonComponent<IAPContentDownloader>.Instance.IsDownloaded(CurGoodsInfo.book_id, CurGoodsInfo.id))
                {
                    // Download is cleared first, then PlayStory finds the file, plays it and sets
                    // Play.
                    Status = PlayStatus.None;
                    PlayStory();
                }
            }
            else
            {
                if (_httpDataDownLoader != null && _httpDataDownLoader.IsDone)
                {
                    if (_httpDataDownLoader.Success == false)
                    {
                        // The partial file of a failed preview is deleted, so the next
                        // PlayAudition downloads it again instead of trying to play it.
                        File.Delete(Utils.GetStoryAuditionCachePath(CurGoodsInfo.book_id, CurGoodsInfo.id));
                    }
                    else
                    {
                        PlayAudition();
                    }
                    // This None is short-lived. Outside Download the getter re-reads the native
                    // player, so after a successful PlayAudition it reads Play again.
                    Status = PlayStatus.None;
                }
            }
        }

        /// <summary>
        /// Returns download progress while downloading and the playback fraction while playing.
        /// Example: CurTime 30 of TotalTime 120 gives 0.25. UI must keep reading this property,
        /// because reading it is what advances a finished download into playback.
        /// </summary>
        public float Progress
        {
            get
            {
                if (Status == PlayStatus.Download)
                {
                    UpdateDownloadStatus();
                    if (CurGoodsInfo.user_goods)
                    {
                        return SingletonComponent<IAPContentDownloader>.Instance.GetDownloadProgress(CurGoodsInfo.book_id, CurGoodsInfo.id);
                    }
                    return _httpDataDownLoader.Progress;
                }
                else if (Status == PlayStatus.Play)
                {
                    if (SingletonComponent<MusicNativePlayer>.Instance.CurTime <= SingletonComponent<MusicNativePlayer>.Instance.TotalTime)
                    {
                        return SingletonComponent<MusicNativePlayer>.Instance.CurTime / SingletonComponent<MusicNativePlayer>.Instance.TotalTime;
                    }
                    return 0;
                }
                return 0;
            }
        }
    }
}

/*
 * Drives the album player's now-playing panel: the title, icon, play and pause buttons, a spinning
 * download indicator, a progress bar and a countdown of remaining time. Update polls
 * Singleton<AlbumPlayer>.Status every frame and sets the controls for that state. While the player
 * is downloading or playing, the panel switches to AlbumPlayer.CurGoodsInfo if the player has
 * moved to another album. The owner calls Update each frame and Clear to abort the icon load.
 */
using FairyGUI;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.Http;
using Mirenor.TalnoDex.IAP.Content;
using UnityEngine;

namespace Mirenor.TalnoDex
{
    public class AlbumPlayMusicPanel
    {
        private GComponent _rootCom;
        private GTextField _title;
        private GTextField _isAuditionTips;
        private GTextField _playTime;
        private GButton _playBtn;
        private GButton _pauseBtn;
        private GImage _downloadTips;
        private GImage _progressBar;

        private GoodsInfo _goodsInfo;
        private CustomGLoader _customloader;

        public AlbumPlayMusicPanel(GComponent root, GoodsInfo goodsInfo)
        {
            root.visible = true;
            _rootCom = root;
            _goodsInfo = goodsInfo;
            Init();
        }

        /// <summary>
        /// The getter looks the goods up by the stored book id and goods id. A hit replaces
        /// _goodsInfo, and a miss keeps the last object. The setter changes which pair later
        /// lookups use.
        /// </summary>
        private GoodsInfo _freshGoodsInfo
        {
            get
            {
                GoodsInfo goodsInfo = Singleton<GoodsListMsgCacheParser>.Instance.GetGoodsInfo(
                    _goodsInfo.book_id, _goodsInfo.id);
                if (goodsInfo != null)
                {
                    _goodsInfo = goodsInfo;
                }
                return _goodsInfo;
            }
            set { _goodsInfo = value; }
        }

        private void Init()
        {
            _title = _rootCom.GetChild("title").asTextField;
            _playTime = _rootCom.GetChild("play_time").asTextField;

            _isAuditionTips = _rootCom.GetChild("audition_tips").asTextField;
            _isAuditionTips.visible = false;
            _playBtn = _rootCom.GetChild("play_btn").asButton;
            _pauseBtn = _rootCom.GetChild("pause_btn").asButton;
            _downloadTips = _rootCom.GetChild("download_tips").asImage;
            _downloadTips.visible = false;
            _progressBar = _rootCom.GetChild("progress_bar").asCom.GetChild("progress").asImage;
            _playBtn.onClick.Add(PlayBtnEvent);
            _pauseBtn.onClick.Add(PauseBtnEvent);
            _pauseBtn.visible = false;
            // If something is already playing, the panel shows the track MusicNativePlayer reports
            // instead of the goods passed to the constructor.
            if (Singleton<AlbumPlayer>.Instance.Status == AlbumPlayer.PlayStatus.Play)
            {
                int p_bookId = MusicNativePlayer.Instance.CurPlayMusicBookId;
                int p_goodsId = MusicNativePlayer.Instance.CurPlayMusicGoodsId;
                _freshGoodsInfo = Singleton<GoodsListMsgCacheParser>
                    .Instance.GetGoodsInfo(p_bookId, p_goodsId);
                _downloadTips.visible = false;
                _playBtn.visible = false;
            }
            else if (Singleton<AlbumPlayer>.Instance.Status == AlbumPlayer.PlayStatus.Download)
            {
                _downloadTips.visible = true;
                _playBtn.visible = false;
                _pauseBtn.visible = false;
                _playTime.text = Utils.FormatTime(0);
            }
            else
            {
                _downloadTips.visible = false;
                _playBtn.visible = true;
                _pauseBtn.visible = false;
                _playTime.text = Utils.FormatTime(0);
                // When paused, the bar keeps its fill so the paused position stays visible; in the
                // other non-playing states the bar is cleared.
                if (Singleton<AlbumPlayer>.Instance.Status != AlbumPlayer.PlayStatus.Pause)
                {
                    _progressBar.fillAmount = 0;
                }
            }
            _title.text = _freshGoodsInfo.name;
            _customloader = _rootCom.GetChild("icon").asLoader as CustomGLoader;
            _customloader.LoadAlbumIcon(_freshGoodsInfo.book_id, _freshGoodsInfo.id);
        }

        private void PlayBtnEvent()
        {
            Singleton<AlbumPlayer>.Instance.PlayMusic(_freshGoodsInfo);
        }

        private void PauseBtnEvent()
        {
            Singleton<AlbumPlayer>.Instance.StopMusic();
        }

        private void CheckCutAlbum()
        {
            // The album counts as changed when either the book id or the goods id differs from the
            // player's current goods.
            if (_freshGoodsInfo.book_id != Singleton<AlbumPlayer>.Instance.CurGoodsInfo.book_id
                || _freshGoodsInfo.id != Singleton<AlbumPlayer>.Instance.CurGoodsInfo.id)
            {
                _freshGoodsInfo = Singleton<AlbumPlayer>.Instance.
                    CurGoodsInfo;
                _title.text = _freshGoodsInfo.name;
                // The audition tip is shown for goods the user does not own.
                _isAuditionTips.visible = !_freshGoodsInfo.user_goods;
                if (_customloader != null)
                {
                    _customloader.Abort();
                }
                _customloader.LoadAlbumIcon(_freshGoodsInfo.book_id, _freshGoodsInfo.id);
                // The bar is cleared so the previous album's progress is not carried over.
                _progressBar.fillAmount = 0;
            }
        }

        public void Update()
        {
            if (_freshGoodsInfo == null)
            {
                return;
            }
            AlbumPlayer.PlayStatus albumStatus = Singleton<AlbumPlayer>.Instance.Status;
            switch (albumStatus)
            {
                case AlbumPlayer.PlayStatus.Download:
                    CheckCutAlbum();
                    _playBtn.visible = _pauseBtn.visible = false;
                    _downloadTips.visible = true;
                    // The download indicator turns 2 degrees each frame while downloading.
                    _downloadTips.rotation += 2;
                    _progressBar.fillAmount = Singleton<AlbumPlayer>.Instance.Progress;
                    break;
                case AlbumPlayer.PlayStatus.Play:
                    CheckCutAlbum();
                    _playBtn.visible = false;
                    _pauseBtn.visible = true;
                    _downloadTips.visible = false;
                    // The |= here can only turn the tip on; it is turned off in the Pause case or
                    // by CheckCutAlbum when the album changes.
                    _isAuditionTips.visible |= !_freshGoodsInfo.user_goods;
                    _progressBar.fillAmount = Singleton<AlbumPlayer>.Instance.Progress;      
                    UpdatePlayTime();
                    break;
                case AlbumPlayer.PlayStatus.Pause:
                    _playBtn.visible = true;
                    _pauseBtn.visible = false;
                    _downloadTips.visible = false;
                    _isAuditionTips.visible = false;
                    break;
                default:
                    // The threshold avoids writing 0 to the bar every idle frame.
                    if (_progressBar.fillAmount > 0.001f)
                    {
                        _progressBar.fillAmount = 0;   
                    }
                    _playBtn.visible = true;
                    _pauseBtn.visible = false;
                    _downloadTips.visible = false;
                    break;
            }
        }

        private void UpdatePlayTime()
        {
            // A total time of 1 or less is treated as not yet known, and the text is left as it
            // is.
            if (MusicNativePlayer.Instance.TotalTime <= 1)
            {
                return;
            }
            // For example, a total of 185.7 and a current time of 60.2 give 125.5, which is
            // truncated to 125 and shown after a minus sign.
            float time = MusicNativePlayer.Instance.TotalTime - MusicNativePlayer.Instance.CurTime;
            int time_i = (int) time;
            _playTime.text = "-" +Utils.FormatTime(time_i);
        }

        public void Clear()
        {
            if (_customloader != null)
            {
                _customloader.Abort();
                _customloader = null;
            }
        }
    }
}

/*
 * Runs one row of a StoryAlbumUIPanel album list. It binds the row's children, loads the row's
 * icon, and shows the buy, download or progress controls depending on whether the user owns the
 * goods and whether the content is downloaded. Goods data is looked up again from
 * GoodsListMsgCacheParser on every read of _freshGoodsInfo, so the row follows changes in that
 * cache. The intro text switches between a short brief and the full text, and each switch sets a
 * target height that Update eases the row toward every frame. The owner must call Update each
 * frame and Clear when the row is torn down.
 */
using FairyGUI;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.Http;
using Mirenor.TalnoDex.IAP.Content;
using UnityEngine;

namespace Mirenor.TalnoDex
{
    public class AlbumItem
    {
        private GComponent             _root;
        private GButton                _buyBtn;
        private GButton                _downloadBtn;
        private GButton                _moreDetailBtn;
        private GButton                _playEventBtn;
        private GImage                 _downProgress;
        private GImage                 _downProgressBg;
        private CustomGLoader          _iconLoader;
        private GTextField             _introText;
        private GTextField             _priceText;
        private const int              _iconSizeValue = 160;
        /// <summary>
        /// The brief intro shows at most this many characters, followed by "...".
        /// </summary>
        private const int              _briefIntroLength = 13;

        /// <summary>
        /// Row height taken from the layout at construction; it is the baseline for growing and
        /// shrinking.
        /// </summary>
        private float                  _originItemHeight;
        /// <summary>
        /// Target height that UpdateHeight eases toward; a value different from _originItemHeight
        /// marks the row as expanded.
        /// </summary>
        private float                  _curItemHeight;

        private StoryAlbumUIPanel      _parent;

        public AlbumItem(StoryAlbumUIPanel parent, GComponent root, int bookId, int goodsId)
        {
            _parent = parent;
            _root = root;
            BookId = bookId;
            GoodsId = goodsId;
            _originItemHeight = root.height;
            _curItemHeight = root.height;
            Init();
        }

        public int BookId{ get;private set; }
        public int GoodsId{ get;private set; }

        /// <summary>
        /// Each read does a new lookup, so one method can query the parser several times.
        /// </summary>
        public GoodsInfo _freshGoodsInfo
        {
            get
            {
                return Singleton<GoodsListMsgCacheParser>.Instance.GetGoodsInfo(BookId, GoodsId);
            }
        }

        private void Init()
        {
            _root.GetChild("title").asTextField.text = _freshGoodsInfo.name;
            _root.GetChild("download_num").asTextField.text = _freshGoodsInfo.buy_count.ToString();
            _priceText = _root.GetChild("price").asTextField;
            _priceText.text = LocalLanguage.MONEY_SYMBOL + _freshGoodsInfo.price;
            // The price is filled in but kept hidden.
            _priceText.visible = false;

            _buyBtn = _root.GetChild("buy_btn").asButton;
            GLoader iconLoader = _root.GetChild("icon").asLoader;

            _buyBtn.visible = false;
            _downloadBtn = _root.GetChild("download_btn").asButton;
            // Listeners are cleared first so the button carries only this item's handler, even if
            // it already had one.
            _downloadBtn.RemoveEventListeners();
            _downloadBtn.onClick.Add(DownLoadBtnEvent);
            _downloadBtn.visible = false;

            _downProgress = _root.GetChild("progress_image").asImage;
            _downProgressBg = _root.GetChild("progress_image_bg").asImage;
            _moreDetailBtn = _root.GetChild("more_introduce_btn").asButton;
            _playEventBtn = _root.GetChild("event_btn").asButton;
            _introText = _root.GetChild("brief_intro_txt").asTextField;
            _playEventBtn.RemoveEventListeners();
            _playEventBtn.onClick.Add(ItemFullAreaEvent);

            _moreDetailBtn.RemoveEventListeners();
            _moreDetailBtn.onClick.Add(MoreIntroduceBtn);

            _downProgress.visible = false;
            _downProgressBg.visible = false;
            _downProgress.fillAmount = 0;
            _buyBtn.RemoveEventListeners();
            _buyBtn.onClick.Add(BuyBtnEvent);

            // The "icon" child must be a CustomGLoader, because the as-cast gives null for any
            // other type.
            _iconLoader = iconLoader as CustomGLoader;
            _iconLoader.LoadAlbumIcon(_freshGoodsInfo.book_id, _freshGoodsInfo.id);
            UpdateButtonStatus();
            SetBriefIntroText();
        }

        /// <summary>
        /// On a collapsed row (more-detail button visible), a tap plays the album and, if the goods
        /// are owned, sends LISTEN_STORY_ENDED with "bookId#goodsId" (for example "3#15"); the
        /// toggle below then expands the row. On an expanded row, a tap restores the brief text and
        /// the toggle shrinks the row.
        /// </summary>
        private void ItemFullAreaEvent()
        {
            if (_moreDetailBtn.visible)
            {
                Debug.Log("ItemFullAreaEvent 1");
                Singleton<AlbumPlayer>.Instance.PlayMusic(_freshGoodsInfo);
                if (_freshGoodsInfo.user_goods == true)
                {
                    GlobalEvent.Instance.Dispatch(GlobalEventId.LISTEN_STORY_ENDED, _freshGoodsInfo.book_id +
                                                                            "#" + _freshGoodsInfo.id);
                }
            }
            else
            {
                Debug.Log("ItemFullAreaEvent 2");
                SetBriefIntroText();
            }
            ExtendOrShrinkIntro();
        }

        private void MoreIntroduceBtn()
        {
            ExtendOrShrinkIntro();
        }

        public void ShrinkIntro()
        {
            // Resetting the target to the original height is what ExtendOrShrinkIntro reads as
            // collapsed.
            _curItemHeight = _originItemHeight;
            _moreDetailBtn.visible = true;
            SetBriefIntroText();
        }

        public void ExtendIntro()
        {
            // The parent is told first, with this goods id, before this row grows.
            _parent.ShrinkItemsHeight(_freshGoodsInfo.id);
            _moreDetailBtn.visible = false;
            // The text height is measured before and after the full intro is set, and the
            // difference is added to the row. For example, with an original height of 160, a brief
            // of 20 and full text of 80, the target becomes 220.
            float origin = _introText.actualHeight;
            _introText.text = _freshGoodsInfo.introduce;
            _curItemHeight = _originItemHeight + (_introText.actualHeight - origin);
        }

        private void ExtendOrShrinkIntro()
        {
            float distance = _curItemHeight - _originItemHeight;

            // A tolerance of 0.01 is used because the heights are floats.
            if ((distance > 0.01f || distance < -0.01f))
            {
                // shrink
                ShrinkIntro();
            }
            else
            {
                ExtendIntro();
            }
        }

        private void UpdateButtonStatus()
        {
            // Owned goods show only the download button, and only while the content is not yet
            // downloaded. Goods that are not owned show only the buy button.
            if (_freshGoodsInfo.user_goods)
            {
                _buyBtn.visible = false;
                _downProgress.visible = false;
                _downProgressBg.visible = false;
                bool downloaded = IAPContentDownloader.Instance.IsDownloaded(
                    _freshGoodsInfo.book_id, _freshGoodsInfo.id);
                _downloadBtn.visible = !downloaded;
            }
            else
            {
                _buyBtn.visible = true;
                _downloadBtn.visible = false;
            }
        }

        private void DownLoadBtnEvent()
        {
            if (_freshGoodsInfo != null && _freshGoodsInfo.user_goods)
            {
                // On a carrier data network the user must confirm before the download starts. With
                // no network only a notice is shown. On any other connection the download starts
                // at once.
                NetworkReachability reachAbility = Application.internetReachability;
                //如果当前是外网
                if (reachAbility == NetworkReachability.ReachableViaCarrierDataNetwork)
                {
                    string content = string.Format(LocalLanguage.CARRIR_NETWORK_TIPS_CONTENT, _freshGoodsInfo.name);
                    Mirenor.TalnoDex.FairyGUIEx.FairyGUIUtils.ShowTipsPanel(LocalLanguage.
                        CARRIR_NETWORK_TIPS_TITLE, content, LocalLanguage.Download_Panel_Confirm,
                        LocalLanguage.Download_Panel_Cancel, () =>
                        {
                            // This runs only if the user confirms, and it reads the goods info
                            // again at that point.
                            ShowProgressBarVisible(true);
                            _downloadBtn.visible = false;
                            IAPContentDownloader.Instance.DownLoadMusicFile(_freshGoodsInfo.book_id,
                                _freshGoodsInfo.id);
                        },null);
                }
                else
                {
                    if (reachAbility == NetworkReachability.NotReachable)
                    {
                        Mirenor.TalnoDex.FairyGUIEx.FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.
                            UNREACHABLE_NETWORK);
                    }
                    else
                    {
                        ShowProgressBarVisible(true);
                        _downloadBtn.visible = false;
                        IAPContentDownloader.Instance.DownLoadMusicFile(_freshGoodsInfo.book_id,
                            _freshGoodsInfo.id);
                    }
                }
            }
        }

        public void Update()
        {
            // Download progress is polled only for owned goods, but the height is eased for every
            // row.
            if (_freshGoodsInfo.user_goods)
            {
                DownloadStatusUpdate();
            }

            UpdateHeight();
        }

        private void UpdateHeight()
        {
            float distance = _curItemHeight - _root.height;
            if (distance > 0.01f || distance < -0.01f)
            {
                // Each frame covers 40% of the remaining gap. For example, from 160 toward 220 the
                // height goes to 184, then 198.4, and stops changing once it is within 0.01.
                _root.height = Mathf.Lerp(_root.height, _curItemHeight, 0.4f);
            }
        }

        private void SetBriefIntroText()
        {
            // An intro of 30 characters becomes its first 13 plus "...". A 5-character intro is
            // kept whole and still gets "...", and an empty intro becomes just "...".
            int len = _freshGoodsInfo.introduce.Length;
            len = len > _briefIntroLength ? _briefIntroLength : len;
            _introText.text = _freshGoodsInfo.introduce.Substring(0, len) + "...";
        }

        public void DownloadSuccess()
        {
            ShowProgressBarVisible(false);
            _downloadBtn.visible = false;
        }

        public void DownloadFailed()
        {
            ShowProgressBarVisible(false);
            // After a failure the download button comes back so the user can try again.
            _downloadBtn.visible = true;
        }

        private void ShowProgressBarVisible(bool visible)
        {
            _downProgress.visible = visible;
            if (visible)
            {
                // The fill is reset whenever the bar is shown, so old progress does not show at
                // the start of a new download.
                _downProgress.fillAmount = 0;
            }
            _downProgressBg.visible = visible;
        }

        private void DownloadStatusUpdate()
        {
            // This changes the UI only while the item is in the download pool; once it leaves,
            // DownloadSuccess or DownloadFailed has to reset the controls.
            if (IAPContentDownloader.Instance.IsInDownloadPool(_freshGoodsInfo.book_id, _freshGoodsInfo.id))
            {
                _downProgress.visible = true;
                _downProgressBg.visible = true;
                _downloadBtn.visible = false;
                float progress = IAPContentDownloader.Instance.GetDownloadProgress(
                    _freshGoodsInfo.book_id, _freshGoodsInfo.id);
                // Only positive progress is written, so the bar stays where it is while the value
                // reads zero.
                if (progress > 0)
                {
                    _downProgress.fillAmount = progress;
                }
            }
        }

        private void PlayMusicBtnEvent()
        {
            // Owned content that is not yet downloaded starts downloading. Once it is downloaded,
            // it plays through MusicNativePlayer and LISTEN_STORY_ENDED is sent with
            // "bookId#goodsId".
            if (_freshGoodsInfo.user_goods)
            {
                if (!IAPContentDownloader.Instance.IsDownloaded(_freshGoodsInfo.book_id, _freshGoodsInfo.id))
                {
                    IAPContentDownloader.Instance.DownLoadMusicFile(_freshGoodsInfo.book_id, _freshGoodsInfo.id);
                }
                else
                {
                    MusicNativePlayer.Instance.PlayMusic(_freshGoodsInfo.book_id, _freshGoodsInfo.id, false);
                    GlobalEvent.Instance.Dispatch(GlobalEventId.LISTEN_STORY_ENDED, _freshGoodsInfo.book_id + "#" +
                                                                            _freshGoodsInfo.id);
                }
            }
        }

        private void BuyBtnEvent()
        {
            NetworkReachability reachAbility = Application.internetReachability;
            // With no network a notice is shown. Otherwise the pay-channel page opens and is given
            // this goods id.
            if (reachAbility == NetworkReachability.NotReachable)
            {
                Mirenor.TalnoDex.FairyGUIEx.FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.UNREACHABLE_NETWORK);
            }
            else
            {
                PayChannelsUIPanel payChannelPanel;
                payChannelPanel = PageMgr.Instance.ShowPage<PayChannelsUIPanel>("StoryAlbum",
                    resName: "AOSPayChannelPanel");
                payChannelPanel.SetGoodsId(_freshGoodsInfo.id);
            }
        }

        public void Clear()
        {
            // Update must not run after Clear, because UpdateHeight reads _root.
            _root = null;
            _iconLoader.Abort();
            _iconLoader = null;
            _parent = null;
        }
    }
}

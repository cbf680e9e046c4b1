/*
 * Shows the detail screen for the book selected in BookManager: cover and guide, download
 * controls, reward tasks, role colouring cards and a story-music board. Init caches the layout and
 * the original positions. OnShow fills each section, then registers the download and goods-list
 * listeners, which OnHide removes. Task rows appear once a per-frame coroutine sees TaskManager
 * ready, and the story board waits for a goods-list response before choosing an entry. Update
 * polls AlbumPlayer every frame to swap the play, pause and download visuals, and follows any
 * track the player switches to, saving its id per book in PlayerPrefs for the next visit.
 */
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.Hssd;
using Mirenor.TalnoDex.Http;
using Mirenor.TalnoDex.IAP;
using Mirenor.TalnoDex.IAP.Content;
using Mirenor.TalnoDex.I18n;
using Mirenor.Passport;
using UnityEngine;
using System.Collections;
using FairyGUI;
using Debug = UnityEngine.Debug;

namespace Mirenor.TalnoDex
{
    public class BookPage : BasePage
    {
        private GComponent _topCom;
        private GComponent _contentCom;

        private GComponent _bookDetailCom;
        private GComponent _taskDetailCom;
        private GComponent _cardDetailCom;

        private GComponent _storyBoardCom;
        private ScrollPane _bookScrollPane; 
        
        private GComponent _togglePlay;
        private GComponent _togglePause;
        private GImage _playProgressBar;
        private GImage _downloadTipsImage;

        private GTextField _playTime;
        private GTextField _auditionTips;
        private GTextField _albumTitle;
        private GButton _openARButton;

        /// <summary>
        /// Created anew by InitBookDetail on every show. OnShow attaches its handlers right after
        /// the Init calls, so InitBookDetail must run before those AddListener calls.
        /// </summary>
        private BookDownloadUI bookDownloadUI;

        private GObject _taskDialog;

        private int _curMusicGoodsId = 0; // 已经选中的配乐商品id
        private int _curMusicBookId = 0;  // 已经选中的配乐商品所属的书籍id

        // 底部故事书推荐
        private GObject _bottomObj;

        /// <summary>
        /// Story board y as laid out by the package or by a version relayout. GoodsListDataRsp
        /// restores it after the board was moved up while hidden.
        /// </summary>
        private float _originStoryBoradY;

        private float _originBottomY;

        private GTextField _noNetWorkTips;

        private GComponent _storyMore;
        private CustomGLoader _storyBoardAlbumIcon;

        /// <summary>
        /// Handle of the WaitForTaskData coroutine. The coroutine clears it when it finishes, so
        /// OnDispose stops it only while it is still running.
        /// </summary>
        private Coroutine _coroutinReqaireTask;

        public BookPage()
        {
        }

        public override void Init()
        {
            _topCom = _rootCom.GetChild("top").asCom;
            _topCom.GetChild("button_back").onClick.Set(BackBtnEvent);
            _topCom.GetChild("button_shop").onClick.Set(() =>
            {
                Singleton<DataCollectHandler>.Instance.Event("click_purchase");
                // The purchase links are indexed by the numeric value of the current language
                // enum. An empty entry only logs a warning.
                string url = Singleton<BookManager>.Instance.CurBookSd.BookUrls[(int)I18nMgr.language];
                if (!string.IsNullOrEmpty(url))
                {
                    UnityCallMobel.HyperlinkWithUrl(url);
                }
                else
                {
                    Debug.LogWarning(">>>>> 没有配置书籍购买链接，见hssd book配置项：书籍购买链接");
                }
            });

            _contentCom = _rootCom.GetChild("content").asCom;
            _bookScrollPane = _contentCom.scrollPane;
            _bookScrollPane.onScroll.Set(OnScroll);

            _bottomObj = _contentCom.GetChild("bottom");

            _storyBoardCom = _contentCom.GetChild("story_board").asCom;
            // Captured before any relayout, for GoodsListDataRsp to restore.
            _originStoryBoradY = _storyBoardCom.y;
            _originBottomY = _bottomObj.y;
        }

        /// <summary>
        /// Returns to MainPage and stops both the native player and the album player. The pending
        /// album icon load is aborted and the loader reference dropped, so the next LoadAlbumIcon
        /// looks the loader up again.
        /// </summary>
        public void BackBtnEvent()
        {
            PageMgr.Instance.RemovePage(this);
            PageMgr.Instance.ShowPage<MainPage>("TalnoDex", "MainPage");
            MusicNativePlayer.Instance.StopMusic();
            Singleton<AlbumPlayer>.Instance.Reset();

            if (_storyBoardAlbumIcon != null)
            {
                _storyBoardAlbumIcon.Abort();
                _storyBoardAlbumIcon = null;
            }
        }

        /// <summary>
        /// Hides the task panel and moves the card panel into its slot, keeping the story board at
        /// the same distance above the cards. For example, card y 900, story y 600 and task y 500
        /// give an offset of 300, so the cards move to 500 and the story board to 200. The origins
        /// are then re-recorded so GoodsListDataRsp restores this layout.
        /// </summary>
        private void EnVersionAdapt()
        {
            GComponent taskDetailCom = _contentCom.GetChild("task_detail").asCom;
            taskDetailCom.visible = false;

            _storyBoardCom = _contentCom.GetChild("story_board").asCom;
            GComponent cardDetailCom = _contentCom.GetChild("card_detail").asCom;

            var tempOffset = cardDetailCom.y - _storyBoardCom.y;

            cardDetailCom.y = taskDetailCom.y;
            _storyBoardCom.y = taskDetailCom.y - tempOffset;

            _originStoryBoradY = _storyBoardCom.y;
            _originBottomY = _bottomObj.y;
        }

        /// <summary>
        /// Same relayout as EnVersionAdapt, plus the edu background is shown and the story board is
        /// hidden.
        /// </summary>
        private void EDUVersionAdapt()
        {
            _contentCom.GetChild("eduBg").visible = true;

            GComponent taskDetailCom = _contentCom.GetChild("task_detail").asCom;
            taskDetailCom.visible = false;

            _storyBoardCom = _contentCom.GetChild("story_board").asCom;
            GComponent cardDetailCom = _contentCom.GetChild("card_detail").asCom;

            var tempOffset = cardDetailCom.y - _storyBoardCom.y;

            cardDetailCom.y = taskDetailCom.y;
            _storyBoardCom.y = taskDetailCom.y - tempOffset;

            _originStoryBoradY = _storyBoardCom.y;
            _originBottomY = _bottomObj.y;

            _storyBoardCom.visible = false;
        }

        protected override void OnDispose()
        {
            if (_coroutinReqaireTask != null)
            {
                StopCoroutine(_coroutinReqaireTask);
            }
        }

        /// <summary>
        /// The order matters: InitBookDetail creates bookDownloadUI, whose handlers are registered
        /// below. GOODS_LIST_DATA goes in at high priority and feeds GoodsListDataRsp.
        /// </summary>
        protected override void OnShow()
        {
            Debug.Log(">>>> Show book page:" + Singleton<BookManager>.Instance.CurBookID);
            _topCom.GetChild("title").asTextField.text = Singleton<BookManager>.Instance.CurBookSd.Name.Localized();

            InitBookDetail();
            InitTaskDetail();
            InitCardDetail();
            InitStoryBoard();

            Utils.RegisterBackKeyListener(this, BackBtnEvent);
            GlobalEvent.Instance.AddListener((uint)GlobalEventHelper.Event.START_BOOK_DOWNLOAD, bookDownloadUI.OndownloadProgress, EPriority.Low);
            GlobalEvent.Instance.AddListener((uint)GlobalEventHelper.Event.BOOK_DOWNLOAD_FINISH, bookDownloadUI.OnDownloadFinish, EPriority.Low);
            GlobalEvent.Instance.AddListener((uint)GlobalEventHelper.Event.BOOK_DOWNLOAD_FAILED, bookDownloadUI.OnDownloadFailed, EPriority.Low);
            GlobalEvent.Instance.AddListener((uint)GlobalEventHelper.Event.GOODS_LIST_DATA, GoodsListDataRsp, EPriority.High);
        }

        protected override void OnHide()
        {
            Utils.UnRegisterBackKeyListener(this);
            GlobalEvent.Instance.RemoveListener((uint)GlobalEventHelper.Event.START_BOOK_DOWNLOAD, bookDownloadUI.OndownloadProgress);
            GlobalEvent.Instance.RemoveListener((uint)GlobalEventHelper.Event.BOOK_DOWNLOAD_FINISH, bookDownloadUI.OnDownloadFinish);
            GlobalEvent.Instance.RemoveListener((uint)GlobalEventHelper.Event.BOOK_DOWNLOAD_FAILED, bookDownloadUI.OnDownloadFailed);
            GlobalEvent.Instance.RemoveListener((uint)GlobalEventHelper.Event.GOODS_LIST_DATA, GoodsListDataRsp);
        }

        /// <summary>
        /// Grays the top bar background once the scroll passes the point where the bottom of the
        /// book detail slides under the top bar. For example, y 100, height 400 and a top bar
        /// height of 120 give gapY 380, so the background is grayed for any scroll above 380.
        /// </summary>
        private void OnScroll()
        {
            GComponent bookDetailCom = _contentCom.GetChild("book_detail").asCom;
            float gapY = bookDetailCom.y + bookDetailCom.height - _topCom.height;
            _topCom.GetChild("bg").grayed = _bookScrollPane.scrollingPosY > gapY ? true : false;
        }

        private void InitBookDetail()
        {
            GComponent bookDetailCom = _contentCom.GetChild("book_detail").asCom;

            CustomGLoader bookTextureGLoader = bookDetailCom.GetChild("texture_book").asLoader as CustomGLoader;
            bookTextureGLoader.loadType = GLoaderType.Fairygui;
            bookTextureGLoader.url = Singleton<BookManager>.Instance.CurBookSd.CoverTextureURL.Localized();

            GTextField text = bookDetailCom.GetChild("text_book").asTextField;
            text.text = Singleton<BookManager>.Instance.CurBookSd.UserGuide.Localized();

            GComponent downloadCom = bookDetailCom.GetChild("download_comp").asCom;
            GImage progressBar = downloadCom.GetChild("progress").asImage;
            GTextField percentText = downloadCom.GetChild("percent").asTextField;

            GButton downloadBtn = bookDetailCom.GetChild("button_download").asButton;
            GButton deleteBtn = bookDetailCom.GetChild("button_delete").asButton;

            bookDownloadUI = new BookDownloadUI(downloadBtn, deleteBtn, progressBar, percentText);

            _openARButton = bookDetailCom.GetChild("button_openAR").asButton;
            // Stops music before the AR scene opens. The callback re-shows this page with the same
            // package and resource, and the player is reset afterwards.
            _openARButton.onClick.Set(() =>
            {
                Singleton<AlbumPlayer>.Instance.StopMusic();
                PageMgr.Instance.OpenARScene(()=>
                {
                    PageMgr.Instance.ShowPage<BookPage>(packageName, resName);
                }, true, PageComponentType.ARPage_Normal);
                Singleton<AlbumPlayer>.Instance.Reset();
            });
        }

        private void InitTaskDetail()
        {
            _taskDetailCom = _contentCom.GetChild("task_detail").asCom;

            GList taskList = _taskDetailCom.GetChild("task_list").asList;
            _noNetWorkTips = _taskDetailCom.GetChild("no_network_tips").asTextField;
            _noNetWorkTips.visible = false;
            taskList.numItems = 0;
            // Row index maps to task category index + 1, so the four rows cover categories 1 to 4.
            // Controller page 0 means in progress, 1 means finished and awaiting a reward, and 2
            // means done. A category with no task or no info hides its row.
            taskList.itemRenderer = delegate (int index, GObject gObj)
            {
                Task task = TaskManager.Instance.getCurrentTask(Singleton<BookManager>.Instance.CurBookID, (TaskCategorySD)(index + 1));

                GComponent itemCom = gObj.asCom;
                Controller ctrl = itemCom.GetController("controller");
                if (task == null || task.Info == null)
                {
                    itemCom.visible = false;
                    return;
                }

                if (task.IsDone)
                {
                    ctrl.SetSelectedIndex(2);
                }
                else if (task.IsFinished)
                {
                    ctrl.SetSelectedIndex(1);
                }
                else
                {
                    ctrl.SetSelectedIndex(0);
                }

                itemCom.GetChild("text_detail").asTextField.text = task.Info.name;
                itemCom.GetChild("text_number").asTextField.text = task.Info.score.ToString();

                itemCom.GetChild("tag_get").asButton.onClick.Set(() =>
                {
                    task.GetReward(() =>
                    {
                        // The reward callback can arrive after the page is gone, so it bails out
                        // once the page is disposed.
                        if (isDisposed)
                        {
                            return;
                        }
                        ctrl.SetSelectedIndex(2);

                        // After a claim, the category's current task is fetched again. If it is a
                        // different task, the row switches to it while a copy of the old row plays
                        // the vanish page 3 and is disposed 2.1 s later.
                        Task nextTask = TaskManager.Instance.getCurrentTask(Singleton<BookManager>.Instance.CurBookID, (TaskCategorySD)(index + 1));
                        if (nextTask != null && nextTask.Info != null && nextTask.TaskSD.TaskId != task.TaskSD.TaskId)
                        {
                            if (nextTask.IsDone)
                            {
                                ctrl.SetSelectedIndex(2);
                            }
                            else if (nextTask.IsFinished)
                            {
                                ctrl.SetSelectedIndex(1);
                            }
                            else
                            {
                                ctrl.SetSelectedIndex(0);
                            }

                            itemCom.GetChild("text_detail").asTextField.text = nextTask.Info.name;
                            itemCom.GetChild("text_number").asTextField.text = nextTask.Info.score.ToString();

                            // item消失特效表现
                            GObject fakeItem = FairyGUIUtils.CreateObject("BookDetail", "task_element", itemCom);
                            GComponent fakeItemCom = fakeItem.asCom;
                            fakeItemCom.GetController("controller").SetSelectedIndex(3);
                            fakeItemCom.GetChild("text_detail").asTextField.text = task.Info.name;
                            fakeItemCom.GetChild("text_number").asTextField.text = task.Info.score.ToString();
                            StartCoroutine(RemoveItem(fakeItem));

                            // Reassigning the captured task makes the next click on this row claim
                            // the new task rather than the old one.
                            task = nextTask;
                        }
                        else
                        {
                            ctrl.SetSelectedIndex(2);
                        }
                    });
                });
            };
            // The list stays at 0 items until the coroutine below finds the task data ready.
            _coroutinReqaireTask = StartCoroutine(WaitForTaskData(taskList));
        }

        IEnumerator RemoveItem(GObject obj)
        {
            yield return new WaitForSeconds(2.1f);
            obj.Dispose();
        }

        /// <summary>
        /// Runs once per frame until TaskManager reports this book ready. On any frame with network
        /// access and a cached passport, another RequestTaskList is sent. Without network, the
        /// no-network tip shows and the spinner is hidden.
        /// </summary>
        IEnumerator WaitForTaskData(GList taskList)
        {
            taskList.parent.GetChild("waiting").LoopRotate(4);
            while (!TaskManager.Instance.GetIsReady(Singleton<BookManager>.Instance.CurBookID))
            {
                if (Application.internetReachability != NetworkReachability.NotReachable)
                {
                    if (PassportDataMgr.Instance.Cached)
                    {
                        TaskManager.Instance.RequestTaskList(Singleton<BookManager>.Instance.CurBookID, null);
                    }

                    if (_noNetWorkTips != null)
                    {
                        _noNetWorkTips.visible = false;
                    }
                }
                else
                {
                    if(_noNetWorkTips != null)
                    {
                        _noNetWorkTips.visible = true;
                    }

                    _taskDetailCom.GetChild("waiting").visible = false;
                }

                yield return 0;
            }

            taskList.parent.GetChild("waiting").visible = false;
            // Four rows, one per task category 1 to 4 used by the renderer.
            taskList.numItems = 4;

            _coroutinReqaireTask = null;
        }

        private void InitCardDetail()
        {
            GComponent cardDetailCom = _contentCom.GetChild("card_detail").asCom;
            GList cardList = cardDetailCom.GetChild("card_list").asList;
            cardList.numItems = 0;
            cardList.itemRenderer = delegate (int index, GObject item)
            {
                // Each role id in the book's list is a key into the Hssd role table. An empty
                // CardShowUrl is only logged, and the loader gets the empty url.
                RoleSD role = Singleton<HssdManager>.Instance.Data.Roles[Singleton<BookManager>.Instance.CurBookSd.Roles[index]];
                if (string.IsNullOrEmpty(role.CardShowUrl))
                {
                    Debug.LogErrorFormat(">>>>>!!! 角色涂色卡在已购书页面的展示url缺失，请配置，book id: {0}, role id：{1}", Singleton<BookManager>.Instance.CurBookID, role.RoleId);
                }
                GLoader loader = item.asCom.GetChild("loader").asLoader;
                loader.url = role.CardShowUrl;
                // Tapping a card hides this page and opens the gallery on that role.
                loader.onClick.Set(() =>
                {
                    Hide();
                    Singleton<GalleryManager>.Instance.CurRoleID = role.RoleId;
                    PageMgr.Instance.ShowPage<GalleryPage>("Gallery", "CardsPanel");
                });
            };
            // The count is set after the renderer is assigned, so the renderer fills each of the
            // card items.
            cardList.numItems = Singleton<BookManager>.Instance.CurBookSd.Roles.Count;
        }

        private void InitStoryBoard()
        {
            _curMusicBookId = Singleton<BookManager>.Instance.CurBookID;
            // Reloads the goods id last played for this book, defaulting to 1. The "more" button
            // stays disabled until a goods list arrives.
            _curMusicGoodsId = PlayerPrefs.GetInt(PlayerPrefsKeys.GetStoryMusicPlayRecordKey(Singleton<BookManager>.Instance.CurBookID), 1);

            _storyMore = _storyBoardCom.GetChild("button_storyMore").asCom;
            _storyMore.enabled = false;
            _storyMore.onClick.Set(() => 
            {
                Singleton<DataCollectHandler>.Instance.Event("click_more");
                Hide();
                StoryAlbumUIPanel storyAlbumPanel = PageMgr.Instance.ShowPage<StoryAlbumUIPanel>("StoryAlbum", "StoryAlbumUIPanel");
                storyAlbumPanel.SetBookId(Singleton<BookManager>.Instance.CurBookID);
            });

            _storyBoardCom.GetChild("waiting_bg").asGraph.visible = true;
            GImage icon = _storyBoardCom.GetChild("waiting").asImage;
            GTextField noNetWorkTips = _storyBoardCom.GetChild("no_network_tips").asTextField;
            noNetWorkTips.visible = false;
            icon.LoopRotate(4);

            _togglePlay = _storyBoardCom.GetChild("play_btn").asCom;
            _togglePause = _storyBoardCom.GetChild("pause_btn").asCom;
            _playProgressBar = _storyBoardCom.GetChild("play_progress").asImage;
            _playProgressBar.fillAmount = 0;
            _playTime = _storyBoardCom.GetChild("text_time").asTextField;
            _playTime.text = Utils.FormatTime(0);
            _downloadTipsImage = _storyBoardCom.GetChild("download_tips").asImage;
            _downloadTipsImage.visible = false;

            _auditionTips = _storyBoardCom.GetChild("audition_tips").asTextField;
            _auditionTips.visible = false;

            // The reply is handled by GoodsListDataRsp through the GOODS_LIST_DATA listener added
            // in OnShow.
            IAPNetWorkDispatcher.Instance.GetGoodsListReq(Singleton<BookManager>.Instance.CurBookID, true);
        }

        /// <summary>
        /// Picks the first goods entry whose user_goods is true; for example, flags [false, false,
        /// true] select index 2. If one is found, the board shows at its original position and the
        /// spinner goes away. If the list is non-empty but has no such entry, the board is hidden
        /// and moved up by its own height. An empty list is shown as the no-network state.
        /// </summary>
        private void GoodsListDataRsp(object data)
        {
            GoodsListMsgParser parseData = data as GoodsListMsgParser;
            GImage icon = _storyBoardCom.GetChild("waiting").asImage;
            GTextField noNetWorkTips = _storyBoardCom.GetChild("no_network_tips").asTextField;

            int firstNotFreeIndex = -1;
            for (int i = 0; i < parseData.GoodsDataList.Count; i++)
            {
                if (parseData.GoodsDataList[i].user_goods)
                {
                    firstNotFreeIndex = i;
                    break;
                }
            }

            if (parseData.GoodsDataList.Count > 0)
            {
                if (firstNotFreeIndex != -1)
                {
                    // Replaces the id restored from PlayerPrefs in InitStoryBoard.
                    // UpdateStoryBoardInfo reads it for the icon.
                    _curMusicGoodsId = parseData.GoodsDataList[firstNotFreeIndex].id;
                    // 显示故事墙
                    UpdateStoryBoardInfo(parseData.GoodsDataList[firstNotFreeIndex]);
                    _storyBoardCom.visible = true;

                    _storyBoardCom.y = _originStoryBoradY;
                    _bottomObj.y = _originBottomY;

                    _storyBoardCom.GetChild("waiting_bg").asGraph.visible = false;
                    noNetWorkTips.visible = false;
                    icon.visible = false;
                    _storyMore.enabled = true;
                }
                else
                {
                    _storyBoardCom.visible = false;
                    _storyBoardCom.y -= _storyBoardCom.height;
                }
            }
            else
            {
                _storyMore.enabled = false;
                noNetWorkTips.visible = true;
                icon.visible = false;

                // 如果网络有响应则再次请求
                if (PassportDataMgr.Instance.Cached)
                {
                    IAPNetWorkDispatcher.Instance.GetGoodsListReq(Singleton<BookManager>.Instance.CurBookID, true);
                }
            }
        }

        /// <summary>
        /// Reuses one loader: any load in flight is aborted before the new book and goods icon is
        /// requested.
        /// </summary>
        private void LoadAlbumIcon(int bookId, int goodsId)
        {
            if (_storyBoardAlbumIcon != null)
            {
                _storyBoardAlbumIcon.Abort();
            }
            else
            {
                _storyBoardAlbumIcon = _storyBoardCom.GetChild("texture").asLoader as CustomGLoader;
            }

            _storyBoardAlbumIcon.LoadAlbumIcon(bookId, goodsId);
        }

        /// <summary>
        /// The time text is hidden only for Download. The pause button shows only for Play, and the
        /// play button shows for Pause and None. Traced case by case, the audition tip is left as
        /// it is for Play and Pause, and a visible tip is hidden for None and Download.
        /// </summary>
        private void SetStoryBoardUI(StoryBoradUIType type)
        {
            bool isDownType = (type == StoryBoradUIType.Download);
            _playTime.visible = type != StoryBoradUIType.Download;
            _downloadTipsImage.visible = isDownType;
            _togglePause.visible = (type == StoryBoradUIType.Play);
            _togglePlay.visible = (type == StoryBoradUIType.Pause || type == StoryBoradUIType.None);
            bool pauseTypeUi = (type == StoryBoradUIType.Pause);
            if (_auditionTips.visible != pauseTypeUi)
            {
                _auditionTips.visible = (type == StoryBoradUIType.Play);
            }
        }

        /// <summary>
        /// The icon comes from the _curMusic fields, not from goodsInfo, so callers set those
        /// first. The tip is shown for goods whose user_goods is false, but if the player is idle
        /// the None state then hides it again.
        /// </summary>
        public void UpdateStoryBoardInfo(GoodsInfo goodsInfo)
        {
            _albumTitle = _storyBoardCom.GetChild("title").asTextField;
            _albumTitle.text = goodsInfo.name;

            LoadAlbumIcon(_curMusicBookId, _curMusicGoodsId);

            _auditionTips.visible = !goodsInfo.user_goods;

            _togglePlay.onClick.Set(PlayMusic);
            _togglePause.onClick.Set(PauseMusicBtnEvent);

            if(Singleton<AlbumPlayer>.Instance.Status == AlbumPlayer.PlayStatus.Play)
            {
                SetStoryBoardUI(StoryBoradUIType.Play);
            }
            else if(Singleton<AlbumPlayer>.Instance.Status == AlbumPlayer.PlayStatus.Download)
            {
                SetStoryBoardUI(StoryBoradUIType.Download);
            }
            else
            {
                SetStoryBoardUI(StoryBoradUIType.None);
            }

            Debug.Log("InitStoryBoard6");
        }

        public enum StoryBoradUIType
        {
            None,
            Play,
            Pause,
            Download
        }

        /// <summary>
        /// Looks the selected goods up in the goods cache and does nothing when it is missing. A
        /// play record such as "12#3" (book 12, goods 3) is sent only for goods whose user_goods is
        /// true.
        /// </summary>
        private void PlayMusic()
        {
            Singleton<DataCollectHandler>.Instance.Event("click_play");

            GoodsInfo goodsInfo = GoodsListMsgCacheParser.Instance.GetGoodsInfo(_curMusicBookId, _curMusicGoodsId);
            if (goodsInfo != null)
            {
                Singleton<AlbumPlayer>.Instance.PlayMusic(goodsInfo);
                if(goodsInfo.user_goods)
                {
                    GlobalEvent.Instance.Dispatch((uint)GlobalEventHelper.Event.PLAY_MUSIC_RECORD, _curMusicBookId + "#" + _curMusicGoodsId);
                }
            }
        }

        private void PauseMusicBtnEvent()
        {
            // Switches to the Pause visuals before stopping playback.
            SetStoryBoardUI(StoryBoradUIType.Pause);
            Singleton<AlbumPlayer>.Instance.StopMusic();
        }

        /// <summary>
        /// Last whole number of seconds left that was shown, so the time text is rebuilt only when
        /// that value changes.
        /// </summary>
        int curPlayTime;

        /// <summary>
        /// Polls the album player every frame. Play and Download also check whether the player
        /// moved on to another track, and any other status shows the idle play button.
        /// </summary>
        public override void Update()
        {
            base.Update();

            if (_storyBoardCom != null)
            {
                if(Singleton<AlbumPlayer>.Instance.Status == AlbumPlayer.PlayStatus.Play)
                {
                    CheckCutAlbum();
                    SetUIToPauseState();
                }
                else if (Singleton<AlbumPlayer>.Instance.Status == AlbumPlayer.PlayStatus.Download)
                {
                    CheckCutAlbum();
                    SetUIToDownState();
                }
                else
                {
                    SetUIToPlayState();
                }
            }
        }

        // 检查是不是换了新一段音乐沙播放
        private void CheckCutAlbum()
        {
            if (Singleton<AlbumPlayer>.Instance.CurGoodsInfo == null)
            {
                return;
            }

            // The player's current track differs from the one shown, for example after it moved to
            // the next track, so the board switches to the new track.
            if (_curMusicBookId != Singleton<AlbumPlayer>.Instance.CurGoodsInfo.book_id || _curMusicGoodsId != Singleton<AlbumPlayer>.Instance.CurGoodsInfo.id)
            {
                GoodsInfo goodsInfo = Singleton<AlbumPlayer>.Instance.CurGoodsInfo;
                if (goodsInfo == null)
                {
                    return;
                }

                _albumTitle.text = goodsInfo.name;
                _auditionTips.visible = !goodsInfo.user_goods;
                _curMusicBookId = goodsInfo.book_id;
                _curMusicGoodsId = goodsInfo.id;

                LoadAlbumIcon(_curMusicBookId, _curMusicGoodsId);

                // Saves the new track under this book's key, which InitStoryBoard reads on the
                // next visit.
                PlayerPrefs.SetInt(PlayerPrefsKeys.GetStoryMusicPlayRecordKey(_curMusicBookId), _curMusicGoodsId);
            }
        }

        /// <summary>
        /// Visibility is written only when it differs. The progress bar keeps its fill while the
        /// player is paused, and otherwise a fill above 0.01 is reset to 0.
        /// </summary>
        private void SetUIToPlayState()
        {
            if (_togglePlay.visible == false)
            {
                _togglePlay.visible = true;
            }

            if (_togglePause.visible == true)
            {
                _togglePause.visible = false;
            }

            if (_downloadTipsImage.visible == true)
            {
                _downloadTipsImage.visible = false;
            }

            if (Singleton<AlbumPlayer>.Instance.Status != AlbumPlayer.PlayStatus.Pause && _playProgressBar.fillAmount > 0.01f)
            {
                _playProgressBar.fillAmount = 0;
            }
        }

        /// <summary>
        /// Shows the pause button and the progress while the player is in the Play status. For
        /// example, total 180 and current 30.4 give a fill of about 0.169 and 149.6 seconds left,
        /// shown as "-" plus FormatTime(149). A negative remainder, once the current time passes
        /// the total, leaves the text unchanged.
        /// </summary>
        private void SetUIToPauseState()
        {
            float progress = MusicNativePlayer.Instance.CurTime / MusicNativePlayer.Instance.TotalTime;
            _playProgressBar.fillAmount = progress;
            float leftTime = MusicNativePlayer.Instance.TotalTime - MusicNativePlayer.Instance.CurTime;
            int leftTimeInt = (int)leftTime;
            if (curPlayTime != leftTimeInt && leftTime >= 0)
            { 
                _playTime.text = "-" + Utils.FormatTime(leftTimeInt);
                curPlayTime = leftTimeInt;
            }

            if (_togglePlay.visible == true)
            {
                _togglePlay.visible = false;
            }

            if (_togglePause.visible == false)
            {
                _togglePause.visible = true;
            }

            if (_downloadTipsImage.visible == true)
            {
                _downloadTipsImage.visible = false;
            }
        }

        private void SetUIToDownState()
        {
            // Turns the tip image 2 degrees each frame as a spinner, while the bar follows the
            // album player's download progress.
            _downloadTipsImage.rotation += 2;
            _playProgressBar.fillAmount = Singleton<AlbumPlayer>.Instance.Progress;
            if (_togglePlay.visible == true)
            {
                _togglePlay.visible = false;
            }
            if (_togglePause.visible == true)
            {
                _togglePause.visible = false;
            }
            if (_downloadTipsImage.visible == false)
            {
                _downloadTipsImage.visible = true;
            }
        }

    }
}

/*
 * Page that lists a book's bought story tracks with a playback control panel. After Init,
 * SetBookId fills the list from a server response handled in GoodsListData or, when offline, from
 * the goods cache. RefreshItems builds one AlbumItem per bought entry. The track to play is the
 * one recorded in PlayerPrefs, or else the first bought one. While the page is shown, global
 * events route download results to the matching item and payment success to a list refresh. Update
 * drives the items and the music panel each frame, and the back button tears everything down and
 * returns to the book page.
 */
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;
using Mirenor.Passport;
using Mirenor.TalnoDex.IAP;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.Http;
using Mirenor.TalnoDex.IAP.Content;
using ICSharpCode.SharpZipLib.Zip;

namespace Mirenor.TalnoDex
{
    public class StoryAlbumUIPanel : BasePage
    {
        private GList _itemListview;
        private string _albumItemTemplate;

        private List<AlbumItem> _albumItems = new List<AlbumItem>();
        /// <summary>
        /// 底部播放控制面板
        /// </summary>
        private AlbumPlayMusicPanel _musicPanel;
        private int _bookId;
        private GComponent _mask;


        /// <summary>
        /// Every listener added here is removed in OnHide.
        /// </summary>
        protected override void OnShow()
        {
            // GetStoryMusicResp answers the requests sent from SetBookId and PaySuccessData, and
            // GoodsListData handles it.
            GlobalEvent.Instance.AddListener((EventKey)MsgProtocal.GetStoryMusicResp, GoodsListData, EPriority.High);
            GlobalEvent.Instance.AddListener((EventKey)MsgProtocal.CreatOrder, CreateOrderData, EPriority.High);
            GlobalEvent.Instance.AddListener((EventKey)MsgProtocal.PaySuccess, PaySuccessData, EPriority.High);
            GlobalEvent.Instance.AddListener((EventKey)MsgProtocal.DownLoadSuccess, DownLoadSuccess, EPriority.Low);
            GlobalEvent.Instance.AddListener((EventKey)MsgProtocal.DownLoadFailed, DownLoadFailed, EPriority.Low);
            GlobalEvent.Instance.AddListener((EventKey)MsgProtocal.WeChatPayResponse, WeChatPayResponse, EPriority.Low);

            // The same BackBtnEvent is also wired to the title bar back button in Init.
            Utils.RegisterBackKeyListener(this, BackBtnEvent);
        }

        protected override void OnHide()
        {
            GlobalEvent.Instance.RemoveListener((EventKey)MsgProtocal.GetStoryMusicResp, GoodsListData);
            GlobalEvent.Instance.RemoveListener((EventKey)MsgProtocal.CreatOrder, CreateOrderData);
            GlobalEvent.Instance.RemoveListener((EventKey)MsgProtocal.PaySuccess, PaySuccessData);
            GlobalEvent.Instance.RemoveListener((EventKey)MsgProtocal.DownLoadSuccess, DownLoadSuccess);
            GlobalEvent.Instance.RemoveListener((EventKey)MsgProtocal.DownLoadFailed, DownLoadFailed);
            GlobalEvent.Instance.RemoveListener((EventKey)MsgProtocal.WeChatPayResponse, WeChatPayResponse);

            Utils.UnRegisterBackKeyListener(this);
        }

        void WeChatPayResponse(object data)
        {
            // The payload is object[] { bool succeeded, extra info }. The second element is used
            // only in the failure toast.
            object[] paramData = data as object[];
            bool succeed = (bool)paramData[0];
            if (succeed)
            {
                // 付款成功
                SingletonComponent<IAPNetWorkDispatcher>.Instance.WechatPayRecheck();
            }
            else 
            {
                FairyGUIUtils.ShowToast(LocalLanguage.PAY_FAILED + " " + paramData[1]);
            }
        }

        void DownLoadSuccess(object data)
        {
            DownLoadComplete(true, data);
        }

        void DownLoadFailed(object data)
        {
            DownLoadComplete(false, data);
        }

        void DownLoadComplete(bool success, object data)
        {
            // The payload is int[] { bookId, goodsId }. Any other length is ignored, and only the
            // first matching item receives the result.
            int[] downloadData = data as int[];
            if (downloadData.Length == 2)
            {
                for (int i = 0; i < _albumItems.Count; i++)
                {
                    var item = _albumItems[i];
                    if (item.BookId == downloadData[0] && item.GoodsId == downloadData[1])
                    {
                        if (success)
                        {
                            item.DownloadSuccess();
                        }
                        else
                        {
                            item.DownloadFailed();
                        }
                        break;
                    }
                }
            }
        }

        //渲染页面
        public override void Init()
        {
            // Sizes the page to the whole GRoot and wires the title bar. List content arrives
            // later through SetBookId.
            _rootCom.SetSize(GRoot.inst.width, GRoot.inst.height);
            var titleCom = _rootCom.GetChild("top_bar").asCom;
            
            _mask = _rootCom.GetChild("mask").asCom;
            _mask.visible = false;

            titleCom.GetChild("title").asTextField.text = LocalLanguage.STORY_BOARD_TITLE;

            titleCom.GetChild("button_back").onClick.Add(BackBtnEvent);

            _itemListview = _rootCom.GetChild("item_listview").asList;

            // Without cached passport data the login panel opens on top, and the page is still
            // built.
            if (!PassportDataMgr.Instance.Cached)
            {
                PassportUIPanel.OpenWnd(PassportUITemplate.LoginPanel);
            }

            _albumItemTemplate = UIPackage.GetItemURL("StoryAlbum", "AlbumItem");

            // It stays hidden here and is passed to AlbumPlayMusicPanel only once a bought item
            // has been chosen.
            _rootCom.GetChild("play_control_panel").visible = false;
        }

        /// <summary>
        /// The mask, with its rotating flower, covers the page while a goods list request is
        /// pending.
        /// </summary>
        private void MaskVisible(bool visible)
        {
            _mask.visible = visible;
            if (visible)
            {
                _mask.GetChild("texture_flower").asImage.LoopRotate(4f);
            }
        }

        /// <summary>
        /// This must run after Init, because it uses the list and the children of _rootCom. Online,
        /// it only shows the mask and sends the request, and GoodsListData does the rest. Offline,
        /// it builds everything from the cache at once.
        /// </summary>
        public void SetBookId(int bookId)
        {
            var netReachability = Application.internetReachability;
            _bookId = bookId;
            if (netReachability != NetworkReachability.NotReachable)
            {
                MaskVisible(true);
                SingletonComponent<IAPNetWorkDispatcher>.Instance.GetGoodsListReq(_bookId, true);
            }
            else  //  无网络
            {
                List<GoodsInfo> localGoodsInfoListList = Singleton<GoodsListMsgCacheParser>.Instance.GetLocalBookInfo(bookId);
                if (localGoodsInfoListList == null || localGoodsInfoListList.Count == 0)   // 没有本地书或者该本书没有缓存
                {
                    FairyGUIEx.FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.NETWORK_ERROR, null);
                }
                else
                {
                    RefreshItems(localGoodsInfoListList);
                    // The fallback id is 1 here and the first item's id online. Either way the
                    // result is checked below.
                    int curTime = PlayerPrefs.GetInt(PlayerPrefsKeys.GetStoryMusicPlayRecordKey(_bookId), 1);
                    GoodsInfo info = Singleton<GoodsListMsgCacheParser>.Instance.GetGoodsInfo(_bookId, curTime);
                    // A missing recorded or default id is treated like an item that was not bought.
                    if (info == null || !info.user_goods)
                    {
                        info = null;
                        // 没有上次记录的故事，默认选择已购的第一个
                        for (int i = 0; i < localGoodsInfoListList.Count; i++)
                        {
                            if (localGoodsInfoListList[i].user_goods)
                            {
                                info = localGoodsInfoListList[i];
                                break;
                            }
                        }
                    }
                    if (info != null)
                    {
                        _musicPanel = new AlbumPlayMusicPanel(_rootCom.GetChild("play_control_panel").asCom, info);
                    }
                }
            }
        }

        // 创建商品
        void GoodsListData(object data)
        {
            // data must be a GoodsListMsgParser. An empty list hides the mask but keeps the
            // current items.
            var parser = data as GoodsListMsgParser;
            MaskVisible(false);
            if (parser.GoodsDataList.Count > 0)
            {
                // The online default is the first item's id, but the loop below then replaces the
                // choice with the first bought item when the recorded one is not bought.
                RefreshItems(parser.GoodsDataList);
                // 取出上次播放的一集
                int curTime = PlayerPrefs.GetInt(PlayerPrefsKeys.GetStoryMusicPlayRecordKey(_bookId), parser.GoodsDataList[0].id);
                GoodsInfo info = Singleton<GoodsListMsgCacheParser>.Instance.GetGoodsInfo(_bookId, curTime);

                bool hasUserGoods = false;
                // The loop stops at the first bought item. Example: if the recorded id is an
                // unbought item and items 2 and 3 are bought, item 2 plays.
                for (int i = 0; i < parser.GoodsDataList.Count; i++)
                {
                    if (parser.GoodsDataList[i].user_goods)
                    {
                        if (info == null || !info.user_goods)
                        {
                            info = parser.GoodsDataList[i];
                        }
                        hasUserGoods = true;
                        break;
                    }
                }


                // When no item is bought, no new panel is built and any earlier _musicPanel stays.
                if (hasUserGoods)
                {
                    _musicPanel = new AlbumPlayMusicPanel(_rootCom.GetChild("play_control_panel").asCom, info);
                }
            }
        }

        /// <summary>
        /// Old items are cleared and their views returned to the pool before rebuilding, so
        /// repeated calls don't pile up. Enabling the list undoes BackBtnEvent.
        /// </summary>
        private void RefreshItems(List<GoodsInfo> goodsInfo)
        {
            _itemListview.enabled = true;
            _itemListview.RemoveChildrenToPool();
            for (int i = 0; i < _albumItems.Count; i++)
            {
                _albumItems[i].Clear();
            }
            _albumItems.Clear();
            for (int i = 0; i < goodsInfo.Count; i++)
            {
                if (goodsInfo[i].user_goods)  // 只显示付费的（别问为啥……）
                {
                    var item = _itemListview.AddItemFromPool(_albumItemTemplate);
                    // Each item is as wide as the list's actual width, so it fills the row.
                    item.asCom.width = _itemListview.actualWidth;
                    _albumItems.Add(new AlbumItem(this, item.asCom, goodsInfo[i].book_id, goodsInfo[i].id));
                }
            }
        }

        // 创建订单
        void CreateOrderData(object data)
        {
        }

        // 支付订单成功
        void PaySuccessData(object data)
        {
            // Asks for the list again so the new purchase shows up. Unlike SetBookId, no mask is
            // shown and the second argument is false.
            SingletonComponent<IAPNetWorkDispatcher>.Instance.GetGoodsListReq(_bookId, false);
        }


        //返回
        private void BackBtnEvent()
        {
            // The order is: disable the list, clear the items and the music panel, remove the
            // page, then show BookPage, or NewBookPage when there is no BookPage.
            if (_itemListview != null)
            {
                _itemListview.enabled = false;
            }
            for (int i = 0; i < _albumItems.Count; i++)
            {
                _albumItems[i].Clear();
            }
            if (null != _albumItems)
            {
                _albumItems.Clear();
            }
            if (_musicPanel != null)
            {
                _musicPanel.Clear();
            }
            PageMgr.Instance.RemovePage(this);
            ((BasePage)PageMgr.Instance.GetPage<BookPage>() ?? PageMgr.Instance.GetPage<NewBookPage>()).Show();
        }

        //更新
        public override void Update()
        {
            // Each frame is passed on to every album item and to the music panel once one exists.
            for (int i = 0; i < _albumItems.Count; i++)
            {
                _albumItems[i].Update();
            }
            if (_musicPanel != null)
            {
                _musicPanel.Update();
            }
        }

        /// <summary>
        /// 把其它没播放的缩
        /// </summary>
        public void ShrinkItemsHeight(int goodsId)
        {
            // An id that is not in the list shrinks every item.
            for (int i = 0; i < _albumItems.Count; i++)
            {
                if (_albumItems[i].GoodsId != goodsId)
                {
                    _albumItems[i].ShrinkIntro();
                }
            }
        }
    }
}

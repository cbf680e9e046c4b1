/*
 * Drives one card cell in the gallery grid, showing either a locally stored image (clientInfo) or
 * a server image (networkInfo). Click and like handlers branch on which of the two is set.
 * InitClientInfo or InitNetWorkInfo must be called first, because each sets _itemRoot and then
 * runs InitWidget to bind the FairyGUI children. A local card that has been uploaded asks the
 * server for fresh name and like data every ten minutes, counted down in Update. OnDisable stops
 * that polling, clears both data fields and cancels the image load.
 */
using UnityEngine;
using FairyGUI;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.Passport;

namespace Mirenor.TalnoDex
{
    public class CardItem : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// Values match the item controller's page indices and are cast to int when selected.
        /// </summary>
        enum eState
        {
            Normal,
            Loading,
            Default,
            Add,
        }
        private GComponent _itemRoot;
        private Controller _itemController;
        private GTextField _userNameText;					//用户名 描述
        private CustomGLoader _cardImage;					//卡片图片                

        private GTextField _thumbsUpSumText;				//点赞人数
        private Controller _thumbsUpController;				//更改是否点赞的状态

        private Controller _topRightLabelController; //使用中

        private GalleryPage _galleryPage;

        //客户端图片数据, null表示是网络图片
        public GalleryImageInfo clientInfo { get; private set; }

        //网络图片数据, null表示是客户端图片
        public GalleryNetworkImageInfo networkInfo { get; private set; }

        /// <summary>
        /// 10 * 60 = 600 seconds, compared against the Time.deltaTime total counted down in Update.
        /// </summary>
        private const float _updateInterval = 10 * 60;  //10分钟刷新一次服务器的上传图片信息
        /// <summary>
        /// A negative value means no refresh is scheduled; Update only counts down while the value
        /// is positive.
        /// </summary>
        private float _updateTimer = -1;

        /// <summary>
        /// Null until the card image has loaded, which BtnCardEvent checks before opening a
        /// preview.
        /// </summary>
        public NTexture CardTextue
        {
            get { return _cardImage.texture; }
        }

        /// <summary>
        /// Reads children from _itemRoot, so _itemRoot must be assigned first; click handlers use
        /// Set rather than Add, so calling this again replaces them instead of stacking them.
        /// </summary>
        private void InitWidget()
        {
            _itemController = _itemRoot.GetController("controller");
            _userNameText = _itemRoot.GetChild("user_name").asTextField;
            _cardImage = _itemRoot.GetChild("card_image").asLoader as CustomGLoader;
            _cardImage.onClick.Set(BtnCardEvent);

            _thumbsUpSumText = _itemRoot.GetChild("upvote_sum").asTextField;
            var thumbsup_btn = _itemRoot.GetChild("upvote_btn");
            thumbsup_btn.onClick.Set(BtnThumbsUpEvent);
            _thumbsUpController = thumbsup_btn.asCom.GetController("controller");

            _topRightLabelController = _itemRoot.GetChild("card_label").asCom.GetController("controller");
        }

        public void InitClientInfo(GalleryPage galleryPage, GComponent itemCom, GalleryImageInfo info)
        {
            _galleryPage = galleryPage;
            _itemRoot = itemCom;
            clientInfo = info;

            InitWidget();
            switch (info._imageType)
            {
                case GalleryImageInfo.ImageType.NORMAL:
                case GalleryImageInfo.ImageType.CARD_USED:
                    _itemController.selectedIndex = (int)eState.Loading;
                    _cardImage.loadType = GLoaderType.WWWLoadClientImage;
                    _cardImage.SetLoadCallback((bool success) =>
                    {
                        if (success)
                        {
                            _itemController.selectedIndex = (int)eState.Normal;
                        }
                    });
                    _cardImage.url = "file://" + ResPathsDefine.PersonalGalleryImageFilePath + clientInfo.imageName;

                    // Uploaded cards show server data and start the ten-minute refresh, while
                    // others show the local player's nickname and the stored like data.
                    if (info.isUpload)
                    {
                        ScheduleRefreshUploadedCardInfo();
                        _userNameText.text = clientInfo.networkInfo.nickname;
                        _thumbsUpSumText.text = clientInfo.networkInfo.thumbs_up.ToString();
                        // Like controller index 0 means liked and 1 means not liked.
                        _thumbsUpController.selectedIndex = clientInfo.networkInfo.has_thumbs_up ? 0 : 1;
                    }
                    else
                    {
                        _userNameText.text = PassportDataMgr.Instance.Data.Nickname;
                        _thumbsUpSumText.text = clientInfo.thumbsUpNums.ToString();
                        _thumbsUpController.selectedIndex = clientInfo.hasThumbsUp ? 0 : 1;
                    }

                    // Label index 1 is set only for CARD_USED; NORMAL keeps 0.
                    _topRightLabelController.selectedIndex = 0;
                    if (info._imageType == GalleryImageInfo.ImageType.CARD_USED)
                    {
                        _topRightLabelController.selectedIndex = 1;
                    }
                    break;
                case GalleryImageInfo.ImageType.DEFAULT:
                    _itemController.selectedIndex = (int)eState.Default;
                    // Default cards load from an asset bundle using the image name as the key;
                    // label 2 is shown unless stored prefs mark this book and role's default card
                    // as used, in which case it is 1.
                    _cardImage.loadType = GLoaderType.ABAsync;
                    _cardImage.abName = Singleton<GalleryManager>.Instance.DefaultUVBundleName(-1);
                    _cardImage.url = clientInfo.imageName;
                    _topRightLabelController.selectedIndex = 2;
                    if (Singleton<PlayerPrefsManager>.Instance.GetUsedDefaultCard(info.bookID, info.roleID))
                    {
                        _topRightLabelController.selectedIndex = 1;
                    }
                    break;
                case GalleryImageInfo.ImageType.AR_CARD:
                    // The add slot has no picture; setting url to null clears any earlier one.
                    _itemController.selectedIndex = (int)eState.Add;
                    _cardImage.url = null;
                    break;
            }

        }

        public void InitNetWorkInfo(GalleryPage galleryPage, GComponent itemCom, GalleryNetworkImageInfo info)
        {
            _galleryPage = galleryPage;
            _itemRoot = itemCom;
            networkInfo = info;

            InitWidget();
            _itemController.selectedIndex = (int)eState.Loading;
            // Uses the same success-only switch from Loading to Normal as local images.
            _cardImage.StartLoadImage(networkInfo.src, (bool success) =>
            {
                if (success)
                {
                    _itemController.selectedIndex = (int)eState.Normal;
                }
            });
            _userNameText.text = networkInfo.nickname;
            _thumbsUpSumText.text = networkInfo.thumbs_up.ToString();
            _thumbsUpController.selectedIndex = networkInfo.has_thumbs_up ? 0 : 1;

            _topRightLabelController.selectedIndex = 0;
            GalleryImageInfo image;
            // A server image that already exists locally as the in-use card gets label 1; image is
            // only read once isUsed is true.
            bool isUsed = Singleton<GalleryManager>.Instance.CheckNetworkImageDownloaded(info, out image);
            if (isUsed && image._imageType == GalleryImageInfo.ImageType.CARD_USED)
            {
                _topRightLabelController.selectedIndex = 1;
            }
        }

        private void BtnCardEvent()
        {
            // Network cards have no clientInfo and are treated as NORMAL.
            GalleryImageInfo.ImageType type = GalleryImageInfo.ImageType.NORMAL;
            if (clientInfo != null)
            {
                type = clientInfo._imageType;
            }
            Debug.Log("点击card --- type == " + type.ToString());
            // A card whose image has not loaded has no texture to preview; only the add slot goes
            // on without one.
            if (CardTextue == null && type != GalleryImageInfo.ImageType.AR_CARD)
            {
                return;
            }
            // When the current book is 4, the preview branch is taken whatever the type.
            if (Singleton<BookManager>.Instance.CurBookID == 4)
            {
                _galleryPage.EnterARPreview(CardTextue.nativeTexture, clientInfo, networkInfo);
            }
            else if (type == GalleryImageInfo.ImageType.AR_CARD)
            {
                // In other books the add slot opens the AR scan for getting a UV.
                _galleryPage.EnterARScan(PageComponentType.ARPage_GetUV);
            }
            else
            {
                _galleryPage.EnterARPreview(CardTextue.nativeTexture, clientInfo, networkInfo);
            }
        }

        private void ShowOperationPanel()
        {
            Debug.Log("弹出操作图片");
            // The panel is created on the gallery root, sized to it and tied to its size, then
            // initialised from whichever info this card holds.
            GComponent operationItem = FairyGUIUtils.CreateObject("Gallery", "CardOperation"
                , _galleryPage.root).asCom;
            //新添加
            operationItem.SetSize(_galleryPage.root.size.x, _galleryPage.root.size.y);
            operationItem.AddRelation(_galleryPage.root, RelationType.Size);
            CardOperationPanel panel = new CardOperationPanel();
            if (clientInfo != null)
            {
                panel.InitClient(_galleryPage, operationItem, CardTextue, clientInfo);
            }
            else
            {
                panel.InitNetwork(_galleryPage, operationItem, CardTextue, networkInfo);
            }
        }

        private void BtnThumbsUpEvent()
        {
            //点赞
            _galleryPage.ShowMask(true);
            // The gallery mask blocks input until the like callback refreshes the count and liked
            // state from the updated info, whether or not the call succeeded.
            if (clientInfo != null)
            {
                Singleton<GalleryManager>.Instance.LikeImage(clientInfo, (bool success) =>
                {
                    _thumbsUpSumText.text = clientInfo.thumbsUpNums.ToString();
                    _thumbsUpController.selectedIndex = clientInfo.hasThumbsUp ? 0 : 1;
                    _galleryPage.ShowMask(false);
                });
            }
            else if (networkInfo != null)
            {
                Singleton<GalleryManager>.Instance.LikeImage(networkInfo, (bool success) =>
                {
                    _thumbsUpSumText.text = networkInfo.thumbs_up.ToString();
                    _thumbsUpController.selectedIndex = networkInfo.has_thumbs_up ? 0 : 1;
                    _galleryPage.ShowMask(false);
                });
            }
        }

        private void ScheduleRefreshUploadedCardInfo()
        {
            // The timer is reset before the request, so the next refresh comes 600 seconds after
            // this one starts, not after the reply.
            _updateTimer = _updateInterval;
            Singleton<GalleryManager>.Instance.RefreshUploadedImageInfo(clientInfo, (GalleryNetworkImageInfo info) =>
            {
                // A null reply leaves the current texts unchanged.
                if (info != null)
                {
                    _userNameText.text = info.nickname;
                    _thumbsUpSumText.text = info.thumbs_up.ToString();
                    _thumbsUpController.selectedIndex = info.has_thumbs_up ? 0 : 1;
                }
            });
        }

        private void Update()
        {
            if (_updateTimer > 0)
            {
                _updateTimer -= Time.deltaTime;
                // Crossing zero triggers the refresh, which puts the timer back to 600 seconds.
                if (_updateTimer <= 0)
                {
                    ScheduleRefreshUploadedCardInfo();
                }
            }
        }

        private void OnDisable()
        {
            // Clearing the timer and both infos stops further refreshes, and stopping the request
            // keeps a late load from filling the image.
            _updateTimer = -1;
            clientInfo = null;
            networkInfo = null;

            _cardImage.StopRequest();
            _cardImage.url = null;

            Debug.Log(">>>>>>>> disable CardItem!!!!!");
        }
    }
}

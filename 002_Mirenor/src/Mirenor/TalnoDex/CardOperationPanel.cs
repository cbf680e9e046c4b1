/*
 * A popup for one gallery card that can be set up either for an image stored on the device
 * (InitClient) or for an image from the server (InitNetwork). Each Init method stores its record
 * and context, then calls InitWidget to bind child widgets and click handlers. It then sets which
 * buttons are visible from the image type and its upload, use, like and report state. The button
 * handlers call GalleryManager and show tip panels, and they show _mask while they wait for an
 * async callback. Close disposes the root component and refreshes the gallery page only when a
 * use, upload or delete set _needRefresh.
 */
using UnityEngine;

using FairyGUI;
using Mirenor.Passport;
using Mirenor.TalnoDex.FairyGUIEx;

namespace Mirenor.TalnoDex
{
    public class CardOperationPanel
    {
        /// <summary>
        /// Holds every child widget; disposing it removes the whole panel, so nothing else here may
        /// touch widgets afterwards.
        /// </summary>
        private GComponent _rootCom;
        private GObject _mask;
        private GObject _buttonThumbsUp;
        private Controller _thumbsUpController;
        private CustomGLoader _cardImage;
        private GTextField _cardName;
        private GButton _btnUse, _btnUpload, _btnReport, _btnDelete;

        /// <summary>
        /// Shown in the card loader, and in the network Use path passed on as its native Texture2D.
        /// </summary>
        private NTexture _cardTexture;
        private GalleryPage _galleryPage;
        private GalleryImageInfo _clientInfo;
        private GalleryNetworkImageInfo _networkInfo;

        /// <summary>
        /// Set only by a use, a successful upload or a successful delete; Close reads it to decide
        /// whether the gallery page must reload.
        /// </summary>
        private bool _needRefresh;
        /// <summary>
        /// Stay -1 until an Init method copies them from the record; they feed the default-card
        /// check and the analytics event name.
        /// </summary>
        private int bookId = -1, roleId = -1;

        /// <summary>
        /// Needs _rootCom and _cardTexture assigned first, which is why both Init methods set them
        /// before calling it. The buttons use onClick.Set so they end up with one handler each,
        /// while the background uses Add.
        /// </summary>
        private void InitWidget()
        {
            _rootCom.GetChild("bg").onClick.Add(Close);
            _mask = _rootCom.GetChild("mask");
            // The mask starts hidden and is shown only while a report, upload or delete request is
            // pending.
            _mask.visible = false;
            _cardImage = _rootCom.GetChild("CardImage").asLoader as CustomGLoader;
            _cardImage.texture = _cardTexture;
            _cardName = _rootCom.GetChild("card_name").asTextField;
            _buttonThumbsUp = _rootCom.GetChild("ButtonThumbsUp");
            _thumbsUpController = _buttonThumbsUp.asCom.GetController("controller");
            _rootCom.GetChild("ButtonPreview").asButton.onClick.Set(BtnPreviewEvent);
            _btnUse = _rootCom.GetChild("ButtonUse").asButton;
            _btnUse.onClick.Set(BtnUseEvent);
            _btnReport = _rootCom.GetChild("report_icon").asButton;
            _btnReport.onClick.Set(BtnReportEvent);
            _btnUpload = _rootCom.GetChild("upload_icon").asButton;
            _btnUpload.onClick.Set(BtnUploadEvent);
            _btnDelete = _rootCom.GetChild("ButtonDelete").asButton;
            _btnDelete.onClick.Set(BtnDeleteEvent);
        }

        public void InitClient(GalleryPage galleryPage, GComponent rootCom, NTexture cardTexture, GalleryImageInfo itemInfo)
        {
            _clientInfo = itemInfo;
            bookId = itemInfo.bookID;
            roleId = itemInfo.roleID;
            _rootCom = rootCom;
            _galleryPage = galleryPage;
            _cardTexture = cardTexture;
            InitWidget();

            // Default images keep whatever name the component already shows. Other images show the
            // uploader's nickname once uploaded, otherwise the local player's nickname.
            if (itemInfo._imageType != GalleryImageInfo.ImageType.DEFAULT)
            {
                _cardName.text = itemInfo.isUpload ? itemInfo.networkInfo.nickname : PassportDataMgr.Instance.Data.Nickname;
            }

            // Local images never show thumbs-up or report. Use is hidden for the card already in
            // use, and for a default image when the saved preferences say this book and role
            // already use the default card.
            _buttonThumbsUp.visible = false;
            _btnReport.visible = false;
            _btnUse.visible = true;
            if (itemInfo._imageType == GalleryImageInfo.ImageType.CARD_USED)
            {
                _btnUse.visible = false;
            }
            else if (itemInfo._imageType == GalleryImageInfo.ImageType.DEFAULT)
            {
                if (Singleton<PlayerPrefsManager>.Instance.GetUsedDefaultCard(bookId, roleId, false))
                {
                    _btnUse.visible = false;
                }
            }

            // Default images can be neither deleted nor uploaded; other local images offer upload
            // only while isUpload is false.
            if (itemInfo._imageType == GalleryImageInfo.ImageType.DEFAULT)
            {
                _btnDelete.visible = false;
                _btnUpload.visible = false;
            }
            else
            {
                _btnDelete.visible = true;
                _btnUpload.visible = !itemInfo.isUpload;
            }
        }

        public void InitNetwork(GalleryPage galleryPage, GComponent rootCom, NTexture cardTexture, GalleryNetworkImageInfo itemInfo)
        {
            _networkInfo = itemInfo;
            bookId = itemInfo.book_id;
            roleId = itemInfo.role_id;
            _rootCom = rootCom;
            _galleryPage = galleryPage;
            _cardTexture = cardTexture;
            InitWidget();

            _cardName.text = itemInfo.nickname;
            _buttonThumbsUp.visible = true;
            _btnUpload.visible = false;
            _btnDelete.visible = false;
            _btnUse.visible = true;

            GalleryImageInfo alreadyUsedImageInfo;
            // If this server image already has a local copy and that copy is the card in use, Use
            // is hidden.
            if (Singleton<GalleryManager>.Instance.CheckNetworkImageDownloaded(_networkInfo, out alreadyUsedImageInfo))
            {
                if (alreadyUsedImageInfo._imageType == GalleryImageInfo.ImageType.CARD_USED)
                {
                    _btnUse.visible = false;
                }
            }

            _buttonThumbsUp.visible = true;
            // Page 0 means the player already liked it, page 1 means not yet; for example,
            // has_thumbs_up true selects 0.
            _thumbsUpController.selectedIndex = _networkInfo.has_thumbs_up ? 0 : 1;
            // The callback passed is null, so this panel does not react to the like result itself.
            _buttonThumbsUp.onClick.Set(() =>
            {
                Singleton<GalleryManager>.Instance.LikeImage(_networkInfo, null);
            });
            // Report stays available only until the server says this player has already reported
            // the image.
            _btnReport.visible = !_networkInfo.has_report;
        }

        /// <summary>
        /// Disposes first, then asks the gallery page to rebuild so it reflects any change made
        /// from this panel.
        /// </summary>
        private void Close()
        {
            _rootCom.Dispose();
            if (_needRefresh)
            {
                _galleryPage.Refresh();
            }
        }

        private void BtnPreviewEvent()
        {
            // Both records are passed and one of them may be null. On success the panel is
            // disposed directly, without the refresh that Close would do.
            bool enterSuccess = _galleryPage.EnterARPreview(_cardImage.texture.nativeTexture, _clientInfo, _networkInfo);
            if (enterSuccess)
            {
                _rootCom.Dispose();
            }
        }

        private void BtnUseEvent()
        {
            // Set before Close so that Close reloads the gallery.
            _needRefresh = true;
            // A null _clientInfo marks the network case. A downloaded server image is marked used
            // through its local copy; otherwise a new local record is made from the server record
            // and the texture already shown.
            if (_clientInfo != null)
            {
                Singleton<GalleryManager>.Instance.SetImageUsed(_clientInfo);
            }
            else
            {
                GalleryImageInfo alreadyUsedImageInfo;
                if (Singleton<GalleryManager>.Instance.CheckNetworkImageDownloaded(_networkInfo,out alreadyUsedImageInfo))
                {
                    Singleton<GalleryManager>.Instance.SetImageUsed(alreadyUsedImageInfo);
                }
                else
                {
                    Singleton<GalleryManager>.Instance.SetNetworkImageUsed(_networkInfo, (Texture2D)_cardTexture.nativeTexture);
                }
            }
            Close();
            FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.USED_SUCCESS_TITLE, null);

            // For example, bookId 3 and roleId 7 give "change_character3_7".
            string eventID = "change_character" + bookId + "_" + roleId;
            Singleton<DataCollectHandler>.Instance.Event(eventID);
        }

        private void BtnReportEvent()
        {
            // The report is sent only from the confirm callback; cancelling does nothing.
            FairyGUIUtils.ShowTipsPanel(null, LocalLanguage.REPORT_CARD_TIPS, LocalLanguage.CONFIRM_BTN_TXT, LocalLanguage.CANCEL_BTN_TXT, () =>
            {
                _mask.visible = true;
                // On failure only the mask is hidden, so the report button stays visible.
                Singleton<GalleryManager>.Instance.ReportImage(_networkInfo, (bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("举报成功");
                        _btnReport.visible = false;
                        FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.REPORT_CARD_TITLE, null);
                    }
                    _mask.visible = false;
                });
            }, null);
        }

        private void BtnUploadEvent()
        {
            _mask.visible = true;
            // Reached only in client mode, because InitNetwork hides the upload button.
            Singleton<GalleryManager>.Instance.UploadImage(_clientInfo, (bool success) =>
            {
                if (success)
                {
                    Debug.Log("上传成功");
                    _needRefresh = true;
                    _btnUpload.visible = false;
                    FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.UPLOAD_SUCCESS_TITLE, null);
                }
                _mask.visible = false;
            });
        }

        private void BtnDeleteEvent()
        {
            FairyGUIUtils.ShowTipsPanel(LocalLanguage.DELETE_UV_CARD_TITLE, LocalLanguage.DELETE_UV_CARD_CONTENT, LocalLanguage.CONFIRM_BTN_TXT, LocalLanguage.CANCEL_BTN_TXT, () =>
            {
                _mask.visible = true;
                // The mask is hidden before success is checked; only a successful delete closes
                // the panel, with a refresh.
                Singleton<GalleryManager>.Instance.DeleteImage(_clientInfo, (bool success) =>
                {
                    _mask.visible = false;
                    if (success)
                    {
                        Debug.Log("删除成功");
                        _needRefresh = true;
                        Close();
                    }
                });
            }, null);
        }
    }
}

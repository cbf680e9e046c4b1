/*
 * Button bar for previewing a locally held gallery image: the controller page, and so the set of
 * visible buttons, is chosen from the image type, its upload flag and whether it is the image in
 * use. The delete, upload and use actions go through GalleryManager, and a mask blocks input while
 * an asynchronous call is pending. Init must run before any button is pressed, because every
 * handler reads the stored image info.
 */
using System.Collections.Generic;
using FairyGUI;
using Mirenor.TalnoDex.FairyGUIEx;
using UnityEngine;

namespace Mirenor.TalnoDex
{
    public class ArCameraPageCom_Client : PageComponent
    {
        protected override KeyValuePair<string, string> PackageInfo
        {
            get
            {
                return new KeyValuePair<string, string>("ARShow", "arpreview_client");
            }
        }
        private GObject _mask;

        private Controller _controller;
        private GalleryImageInfo _imageInfo;

        protected override void OnCreate()
        {
            _mask = _rootCom.GetChild("mask");
            _mask.visible = false;
            _controller = _rootCom.GetController("controller");
            GObject btnDel = _rootCom.GetChild("button_delete");
            GObject btnUpLoad = _rootCom.GetChild("button_upload");
            GObject btnExchange = _rootCom.GetChild("button_exchange");
              
            btnDel.onClick.Set(OnBtnDelete);
            btnUpLoad.onClick.Set(OnBtnUpload);
            btnExchange.onClick.Set(OnBtnExchange);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public void Init(GalleryImageInfo imageInfo)
        {
            _imageInfo = imageInfo;
            RefreshButtonShow();
        }
    
        void RefreshButtonShow()
        {
            // True for any image type other than DEFAULT.
            bool cond_isource = _imageInfo._imageType != GalleryImageInfo.ImageType.DEFAULT;
            bool cond_isupload = _imageInfo._imageType != GalleryImageInfo.ImageType.DEFAULT && !_imageInfo.isUpload;
            // Despite its name, true when the image is not the one currently in use.
            bool cond_isused = !GalleryManager.Instance.CheckImageUsed(_imageInfo);
        
            // Example: a non-default, not yet uploaded image that is not in use selects "normal";
            // once uploaded it selects "delete exchange". A DEFAULT image that is not in use
            // selects "exchange", and a DEFAULT image in use falls through to "none".
            if (cond_isource && cond_isupload && cond_isused)
                _controller.selectedPage = "normal";
            else if (cond_isource && !cond_isupload && cond_isused)
                _controller.selectedPage = "delete exchange";
            else if (cond_isource && cond_isupload && !cond_isused)
                _controller.selectedPage = "delete upload";
            else if (cond_isource && !cond_isupload && !cond_isused)
                _controller.selectedPage = "delete";
            else if (!cond_isource && !cond_isupload && cond_isused)
                _controller.selectedPage = "exchange";
            else
                _controller.selectedPage = "none";
        }

        void OnBtnDelete()
        {
            // The mask stays up through the confirm dialog and the delete call; cancel or the
            // delete callback lowers it.
            _mask.visible = true;
            FairyGUIUtils.ShowTipsPanel(LocalLanguage.DELETE_UV_CARD_TITLE, LocalLanguage.DELETE_UV_CARD_CONTENT,
                AlignType.Center, LocalLanguage.CONFIRM_BTN_TXT, LocalLanguage.CANCEL_BTN_TXT,
                () =>
                {
                    GalleryManager.Instance.DeleteImage(_imageInfo, (success) =>
                    {
                        _mask.visible = false;
                        // On failure the page stays open with the mask lowered.
                        if (success)
                        {
                            Debug.Log("删除成功");
                            (Page as ArCameraPage).Close();
                        }
                    });               
                },
                () =>
                {
                    _mask.visible = false;
                });
        }

        void OnBtnUpload()
        {
            _mask.visible = true;
            // The mask is lowered after the callback whether or not the upload succeeded; only
            // success refreshes the buttons and shows the confirmation.
            GalleryManager.Instance.UploadImage(_imageInfo, (success) =>
            {
                if (success)
                {
                    Debug.Log("上传成功");
                    RefreshButtonShow();
                    FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.UPLOAD_SUCCESS_TITLE, null);                  
                }
                _mask.visible = false;
            });
        }

        void OnBtnExchange()
        {           
            // Marks the image as in use, so the following refresh selects a layout without the
            // exchange button.
            GalleryManager.Instance.SetImageUsed(_imageInfo);

            RefreshButtonShow();     
            FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.USED_SUCCESS_TITLE, null);

            // Book id 3 and role id 7 give the event name "change_character3_7".
            string eventName = "change_character" + _imageInfo.bookID + "_" + _imageInfo.roleID;
            DataCollectHandler.Instance.Event(eventName);
        }
    }
}

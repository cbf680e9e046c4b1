/*
 * Button bar for previewing a gallery image held on the network: it selects a controller page from
 * the image's report flag and whether it is in use, and mirrors its like state on the like button.
 * Like and report go through GalleryManager asynchronously while a mask blocks input. Using the
 * image prefers an already downloaded local copy and otherwise registers the page's bound texture.
 * Init must run before any button is pressed.
 */
using System.Collections.Generic;
using FairyGUI;
using Mirenor.TalnoDex.FairyGUIEx;
using UnityEngine;

namespace Mirenor.TalnoDex
{
    public class ArCameraPageCom_Network : PageComponent
    {
        protected override KeyValuePair<string, string> PackageInfo
        {
            get
            {
                return new KeyValuePair<string, string>("ARShow", "arpreview_network");
            }
        }
        private GObject _mask;

        private Controller _controller;
        private Controller _btnLikeController;
        private GalleryNetworkImageInfo _imageInfo;

        protected override void OnCreate()
        {
            _mask = _rootCom.GetChild("mask");
            _mask.visible = false;
            _controller = _rootCom.GetController("controller");
            GObject btnLike = _rootCom.GetChild("button_like");           
            GObject btnReport = _rootCom.GetChild("button_report");
            GObject btnExchange = _rootCom.GetChild("button_exchange");      
            btnLike.onClick.Set(OnBtnLike);
            btnReport.onClick.Set(OnBtnReport);
            btnExchange.onClick.Set(OnBtnExchange);
            _btnLikeController = btnLike.asCom.GetController("controller");
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public void Init(GalleryNetworkImageInfo imageInfo)
        {
            _imageInfo = imageInfo;
            RefreshButtonShow();
            // Index 0 shows the liked state and index 1 the unliked state.
            _btnLikeController.selectedIndex = imageInfo.has_thumbs_up ? 0 : 1;
        }

        void RefreshButtonShow()
        {         
            bool isNotReport = !_imageInfo.has_report;
            // Despite its name, true when the image is not the one currently in use.
            bool isUsed = !GalleryManager.Instance.CheckImageUsed(_imageInfo);
        
            // Example: an image that is not reported and not in use selects "normal"; after
            // reporting it selects "no report"; a reported image in use selects "no report no
            // exchange".
            if (isNotReport && isUsed)
                _controller.selectedPage = "normal";
            else if (isNotReport && !isUsed)
                _controller.selectedPage = "no exchange";
            else if (!isNotReport && isUsed)
                _controller.selectedPage = "no report";
            else
            {
                _controller.selectedPage = "no report no exchange";
            }
        }

        void OnBtnLike()
        {
            _mask.visible = true;         
            GalleryManager.Instance.LikeImage(_imageInfo, (success) =>
            {                
                _mask.visible = false;
                // The button is refreshed from the image info rather than from the success flag,
                // so it shows whatever like state the info holds after the call.
                _btnLikeController.selectedIndex = _imageInfo.has_thumbs_up ? 0 : 1;
            });
        }

        void OnBtnReport()
        {
            FairyGUIUtils.ShowTipsPanel(null, LocalLanguage.REPORT_CARD_TIPS,
                LocalLanguage.CONFIRM_BTN_TXT, LocalLanguage.CANCEL_BTN_TXT,
                () =>
                {
                    // The mask is raised only after the user confirms; the cancel branch still
                    // lowers it.
                    _mask.visible = true;                 
                    GalleryManager.Instance.ReportImage(_imageInfo, (success) =>
                    {
                        if (success)
                        {
                            Debug.Log("举报成功");
                            RefreshButtonShow();
                            FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.REPORT_CARD_TITLE, null);
                        }
                        _mask.visible = false;
                    });                 
                },
                () =>
                {
                    _mask.visible = false;
                });
        }

        void OnBtnExchange()
        {          
            GalleryImageInfo localImageInfo;         
            // A downloaded local copy is marked used directly; otherwise the page's bound texture
            // is passed along and cast to Texture2D.
            if (GalleryManager.Instance.CheckNetworkImageDownloaded(_imageInfo, out localImageInfo))
            {
                GalleryManager.Instance.SetImageUsed(localImageInfo);
            }
            else
            {
                GalleryManager.Instance.SetNetworkImageUsed(_imageInfo, (Texture2D)(Page as ArCameraPage).BindTexture);
            }

            RefreshButtonShow();
            FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.USED_SUCCESS_TITLE, null);

            //录制：网络下载UV卡变色次数
            string eventName = "change_character" + _imageInfo.book_id + "_" + _imageInfo.role_id;
            DataCollectHandler.Instance.Event(eventName);
        }      
    }
}

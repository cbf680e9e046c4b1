/*
 * Shows a freshly captured screenshot and lets the user either save it to the device photo album
 * or pass it to a social-share client. Capture renders the caller's cameras together with every
 * camera registered in CustomCaptureCameraManager into one texture and hands it to the owning
 * CapturePage. OnSave and OnShare later read the page's ScreenShot texture back and encode it to
 * JPG. The controller index switches between the photo view (0) and the share dialog (1), and the
 * photo loader is hidden while the dialog is up. During a capture, a scene object named
 * GuideCanvas is deactivated, and it is reactivated in OnDestroy.
 */
using FairyGUI;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Mirenor.TalnoDex.FairyGUIEx;

namespace Mirenor.TalnoDex
{
    public class CapturePageCom_Photo : PageComponent
    {
        /// <summary>
        /// Owning page, cast once in OnCreate; every close action and ScreenShot read goes through
        /// it.
        /// </summary>
        CapturePage _capturePage;

        /// <summary>
        /// Index 0 shows the photo and index 1 shows the share dialog, as set by Capture and
        /// ShowShareDialog.
        /// </summary>
        FairyGUI.Controller _controller;

        GObject _btnShare;

        /// <summary>
        /// Package and component names that identify this view's layout.
        /// </summary>
        protected override KeyValuePair<string, string> PackageInfo
        {
            get { return new KeyValuePair<string, string>("ARShow", "capture_photo"); }
        }

        /// <summary>
        /// Set only when Capture finds the object, so that OnDestroy can activate it again;
        /// otherwise it stays null.
        /// </summary>
        private GameObject guideCanvas;

        protected override void OnCreate()
        {
            _capturePage = Page as CapturePage;
            _controller = _rootCom.GetController("controller");

            _rootCom.GetChild("button_confirm").onClick.Add(OnSave);
            _rootCom.GetChild("button_close").onClick.Add(_capturePage.Close);

            _btnShare = _rootCom.GetChild("button_share");
            _btnShare.onClick.Add(() => ShowShareDialog(true));

            // 派宝上不能用分享功能
            if (Utils.IsPaibot())
            {
                _btnShare.visible = false;
            }

            // This button belongs to the page root rather than to this component, and it returns
            // from the share dialog to the photo view.
            Page.root.GetChild("button_fullscreen").onClick.Add(() => ShowShareDialog(false));

            GComponent shareDialog = _rootCom.GetChild("dialog_share").asCom;
            // Each platform button passes its own SharePlatform value to OnShare.
            shareDialog.GetChild("button_qq").onClick.Add(() => OnShare(SharePlatform.QQ));
            shareDialog.GetChild("button_wechat").onClick.Add(() => OnShare(SharePlatform.Wechat));
            shareDialog.GetChild("button_moment").onClick.Add(() => OnShare(SharePlatform.WeChat_Moment));
            shareDialog.GetChild("button_weibo").onClick.Add(() => OnShare(SharePlatform.SinaWeibo));
        }

        protected override void OnDestroy()
        {
            // Only restores the object if Capture found and hid it.
            if (guideCanvas != null)
            {
                guideCanvas.SetActive(true);
            }
        }
        public void Capture(params Camera[] cameras)
        {
            // Resets to the photo view, even if the share dialog was left open from an earlier
            // capture.
            _controller.selectedIndex = 0;

            // With no camera the page closes at once, before any capture or any change to
            // GuideCanvas.
            if (cameras == null || cameras.Length == 0)
            {
                Debug.LogError(">>>>No camera set for screen capture!!!");
                _capturePage.Close();
                return;
            }

            // Hidden before the render below, so it is inactive while the cameras are captured.
            guideCanvas = GameObject.Find("GuideCanvas");
            if (guideCanvas != null)
            {
                guideCanvas.SetActive(false);
            }

            // Full-screen rectangle, e.g. 0,0,1920,1080 on a 1920x1080 display, so the capture
            // matches the screen resolution.
            Rect size = new Rect(0, 0, Screen.width, Screen.height);
            // Caller cameras come first, followed by every extra registered camera, in that order.
            Camera[] captureCams = cameras.Concat(CustomCaptureCameraManager.instance.Cameras).ToArray();
            _capturePage.ShowPhoto(GameUtils.CaptureCamera(size, captureCams));
        }

        private void OnSave()
        {
            // Re-encodes the displayed screenshot; the native save call takes the byte count
            // alongside the array.
            byte[] bytes = _capturePage.ScreenShot.EncodeToJPG();
            int lens = bytes.Length;

            UnityCallMobel.SaveImageToMobelPhoto(LocalLanguage.SAVE_PHOTO_NAME, bytes, lens);

            // Hides the photo while the confirmation is shown; confirming it closes the whole
            // page.
            _capturePage.root.GetChild("photo_loader").visible = false;
            FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.SAVE_PHOTO_SUCCESS, _capturePage.Close);
        }

        private void ShowShareDialog(bool isShow)
        {
            // true selects index 1 and hides the photo, while false returns to index 0 and shows
            // the photo again.
            _controller.selectedIndex = isShow ? 1 : 0;
            _capturePage.root.GetChild("photo_loader").visible = !isShow;
        }

        private void OnShare(SharePlatform platform)
        {
            byte[] bytes = _capturePage.ScreenShot.EncodeToJPG();

            // Every share writes to this same file in the app's persistent data folder, replacing
            // the previous image.
            string dirpath = Application.persistentDataPath + "/SharePicture/";
            string path = dirpath + "Screenshot.png";
            if (!System.IO.Directory.Exists(dirpath))
                System.IO.Directory.CreateDirectory(dirpath);

            // The file is written before the platform check, so it exists even when the client is
            // missing and the method returns early.
            System.IO.File.WriteAllBytes(path, bytes);

            switch (platform)
            {
                // Each case follows the same steps: check that the platform client is usable, show
                // a not-installed tip and stop if it is not, otherwise dispatch global event 1007
                // and pass the saved file path to that platform's share call.
                case SharePlatform.QQ:
                    if (!PTShare.Instance.IsClientValid(cn.sharesdk.unity3d.PlatformType.QQ))
                    {
                        FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.SHARE_NOT_INSTALL_QQ);
                        return;
                    }

                    GlobalEvent.Instance.Dispatch(1007, null);
                    PTShare.Instance.ShareToQQ(LocalLanguage.SHARE_TITLE, LocalLanguage.SHARE_CONTENT, path);
                    break;
                case SharePlatform.QZone:
                    if (!PTShare.Instance.IsClientValid(cn.sharesdk.unity3d.PlatformType.QZone))
                    {
                        FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.SHARE_NOT_INSTALL_QZone);
                        return;
                    }

                    GlobalEvent.Instance.Dispatch(1007, null);
                    PTShare.Instance.ShareToQZone(LocalLanguage.SHARE_TITLE, LocalLanguage.SHARE_CONTENT, path);
                    break;
                case SharePlatform.Wechat:
                    if (!PTShare.Instance.IsClientValid(cn.sharesdk.unity3d.PlatformType.WeChat))
                    {
                        FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.SHARE_NOT_INSTALL_WECHAT);
                        return;
                    }

                    GlobalEvent.Instance.Dispatch(1007, null);
                    PTShare.Instance.ShareToWeChat(LocalLanguage.SHARE_TITLE, LocalLanguage.SHARE_CONTENT, path);
                    break;
                case SharePlatform.WeChat_Moment:
                    if (!PTShare.Instance.IsClientValid(cn.sharesdk.unity3d.PlatformType.WeChatMoments))
                    {
                        // WeChat Moments reuses the WeChat not-installed message.
                        FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.SHARE_NOT_INSTALL_WECHAT);
                        return;
                    }

                    GlobalEvent.Instance.Dispatch(1007, null);
                    PTShare.Instance.ShareToWeChatMoment(LocalLanguage.SHARE_TITLE, LocalLanguage.SHARE_CONTENT, path);
                    break;
                case SharePlatform.SinaWeibo:
                    if (!PTShare.Instance.IsClientValid(cn.sharesdk.unity3d.PlatformType.SinaWeibo))
                    {
                        FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.SHARE_NOT_INSTALL_SINAWEIBO);
                        return;
                    }

                    GlobalEvent.Instance.Dispatch(1007, null);
                    PTShare.Instance.ShareToSina(LocalLanguage.SHARE_TITLE, LocalLanguage.SHARE_CONTENT, path);
                    break;
            }

        }

    }
}

/*
 * Builds the About screen. Init looks up its FairyGUI children once, fills in the logo, the app
 * version and the labels, and wires the click and long-touch handlers. A controller on the root
 * component switches between sub-views. OnBack either returns to sub-view 0 or leaves for
 * AccountPage. Between OnShow and OnHide, the hardware back key is routed to the same OnBack.
 */
using FairyGUI;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.I18n;
using Mirenor.Passport;

namespace Mirenor.TalnoDex
{

    public class AboutPage : BasePage
    {
        /// <summary>
        /// The controller's selectedIndex picks the visible sub-view: 0 is the main about list, and
        /// OnClickVersion selects 2.
        /// </summary>
        Controller _controller;
        GComponent _topCom;
        GComponent _aboutCom;

        public override void Init()
        {
            _controller = _rootCom.GetController("controller");

            GComponent panel = _rootCom.GetChild("info_about").asCom;
            _aboutCom = panel;

            _topCom = _rootCom.GetChild("top").asCom;
            FairyGUIUtils.UpdateTopLabel(_topCom, LocalLanguage.Title_AboutPage);

            // The logo URL is looked up through I18nMgr, so it follows the current language.
            CustomGLoader logoLoader = _aboutCom.GetChild("loader_logo").asLoader as CustomGLoader;
            logoLoader.loadType = GLoaderType.Fairygui;
            logoLoader.url = I18nMgr.Localized("PT_Logo_Image");

            _aboutCom.GetChild("item_usage").onClick.Add(OnClickUsage);
            // Each contact row copies its own title2 text on a long touch, not on a click.
            _aboutCom.GetChild("item_wechat").onLongTouch.Add(OnLongTouchUsage_wechat);
            _aboutCom.GetChild("item_xina").onLongTouch.Add(OnLongTouchUsage_xina);
            _aboutCom.GetChild("item_website").onLongTouch.Add(OnLongTouchUsage_website);

            var versionCom = _aboutCom.GetChild("item_version").asCom;
            // The version row only displays text, so it is made untouchable.
            versionCom.touchable = false;

            // If GetAppVersion returns 2.3.1, this row shows V2.3.1, while the info_version view
            // below shows the bare 2.3.1.
            var version = "V" + RalviTor.Core.PTUniInterface.GetAppVersion();
            versionCom.GetChild("text_version").asTextField.text = version;

            GComponent versionInfoCom = _rootCom.GetChild("info_version").asCom;
            versionInfoCom.GetChild("app_version").asTextField.text = RalviTor.Core.PTUniInterface.GetAppVersion();
            _aboutCom.GetChild("button_comment").visible = false;
            versionInfoCom.GetChild("desc_ios").visible = false;

            _topCom.GetChild("button_back").onClick.Add(OnBack);
        }

        void OnBack()
        {
            // Any sub-view other than 0 counts as nested, so back first returns to the main list
            // and restores its title; only from index 0 does it leave the page.
            if (_controller.selectedIndex > 0)
            {
                _controller.selectedIndex = 0;
                FairyGUIUtils.UpdateTopLabel(_topCom, LocalLanguage.Title_AboutPage);
            }
            else
            {
                Hide();
                PageMgr.Instance.ShowPage<AccountPage>(PageModule.TalnoDex, "AccountPage");
            }
        }

        protected override void OnShow()
        {

            // Registered here and removed in OnHide, so the back key drives this page only while
            // it is shown.
            Utils.RegisterBackKeyListener(this, OnBack);
        }

        protected override void OnHide()
        {

            Utils.UnRegisterBackKeyListener(this);
        }


        void OnClickUsage()
        {

            UnityCallMobel.HyperlinkWithUrl("https://account.example/statics/docs/eula_cn.html");
        }


        void OnLongTouchUsage_wechat(EventContext context)
        {
            // The text is read at copy time, so whatever title2 shows now goes to the clipboard,
            // followed by a toast confirming the copy.
            NativeClipBoard.CopyToClipboard((_aboutCom.GetChild("item_wechat") as GComponent).GetChild("title2").text);
            FairyGUIUtils.ShowToast("已复制到剪贴板");
        }


        void OnLongTouchUsage_xina(EventContext context)
        {
            NativeClipBoard.CopyToClipboard((_aboutCom.GetChild("item_xina") as GComponent).GetChild("title2").text);
            FairyGUIUtils.ShowToast("已复制到剪贴板");
        }

        void OnLongTouchUsage_website(EventContext context) {
            NativeClipBoard.CopyToClipboard((_aboutCom.GetChild("item_website") as GComponent).GetChild("title2").text);
            FairyGUIUtils.ShowToast("已复制到剪贴板");
        }

        void OnClickVersion()
        {
            // Index 2 is the version-info sub-view; OnBack brings it back to 0.
            _controller.selectedIndex = 2;
            FairyGUIUtils.UpdateTopLabel(_topCom, LocalLanguage.Title_Version);
        }

        void OnClickComment()
        {
            // The confirm callback logs GlobalData.AppStoreUrl either way, but opens it only when
            // it is non-empty.
            var onConfirm = new EventCallback0(delegate ()
            {
                UnityEngine.Debug.Log("OnClientComment: " + GlobalData.AppStoreUrl);
                if (!string.IsNullOrEmpty(GlobalData.AppStoreUrl))
                {
                    UnityCallMobel.HyperlinkWithUrl(GlobalData.AppStoreUrl);
                }
            });
            FairyGUIUtils.ShowTipsPanel(LocalLanguage.Comment_Panel_Title, LocalLanguage.Comment_Panel_Content, LocalLanguage.Comment_Panel_Confirm, LocalLanguage.Comment_Panel_Cancel, onConfirm);
        }
    }
}

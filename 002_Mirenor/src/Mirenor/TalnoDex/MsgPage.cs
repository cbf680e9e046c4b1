/*
 * Lists notifications from NotificationManager and shows a chosen message's content URL in a
 * UniWebView over the page. The controller tracks which view is active: 0 for the list and 1 for
 * the web view. Going back from the web view, by the button or by the web view's key event,
 * returns to the list; going back from the list hides the page and shows MainPage. The web view is
 * created on first use, and its key handler is detached in OnDispose.
 */
using FairyGUI;
using UnityEngine;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.Passport;
using Mirenor;
namespace Mirenor.TalnoDex
{
    public class MsgPage : BasePage
    {
        private GList _msgList;
        private Controller _controller;
        private GComponent _topCom;
        public string CurSelectedMsgUrl { get; private set; }

        private UniWebView _webView;
        public MsgPage()
        {

        }

        public override void Init()
        {
            _controller = _rootCom.GetController("controller");
            _topCom = _rootCom.GetChild("top").asCom;
            FairyGUIUtils.UpdateTopLabel(_topCom, LocalLanguage.Title_Msg);
            _topCom.GetChild("button_back").onClick.Add(OnBack);
            _msgList = _rootCom.GetChild("msg_list").asList;
            // Virtual list: rows are rendered on demand and reused, so the renderer sets click
            // handlers with Set rather than Add.
            _msgList.SetVirtual();
        }

        protected override void OnShow()
        {

            if (_msgList.numItems > 0)
                _msgList.numItems = 0;

            CurSelectedMsgUrl = string.Empty;
            CreateMsgItems();

            Utils.RegisterBackKeyListener(this, OnBack);
        }

        protected override void OnHide()
        {
            Utils.UnRegisterBackKeyListener(this);
        }

        protected override void OnDispose()
        {
            if(null != _webView)
            {
                _webView.OnReceivedKeyCode -= WebViewBackEvent;
            }
            base.OnDispose();
        }

        private void CreateMsgItems()
        {
            _msgList.itemRenderer = delegate (int index, GObject gObj)
            {
                NotificationMsg msg = Singleton<NotificationManager>.Instance.getMsgByIndex(index);
                GButton btn = gObj.asButton;
                btn.onClick.Set(delegate
                {
                    // Tapping marks the message read, switches the controller to the web view
                    // state and loads the message's URL.
                    Singleton<NotificationManager>.Instance.MarkMsgToReaded(index);
                    _controller.selectedIndex = 1;
                    CurSelectedMsgUrl = msg.content_url;
                    ShowWebView(msg.content_url);
                });
                btn.title = msg.title;
                GTextField describ = btn.GetChild("brief").asTextField;
                describ.text = msg.describe;
                CustomGLoader gLoader = btn.GetChild("icon") as CustomGLoader;
                gLoader.loadType = GLoaderType.WWWLoadClientImage;
                gLoader.url = msg.img_src;
                btn.GetChild("time").visible = false;
            };
            _msgList.numItems = Singleton<NotificationManager>.Instance.MsgCount;
        }

        private void OnBack()
        {
            if (_controller.selectedIndex == 0)
            {
                Hide();
                PageMgr.Instance.ShowPage<MainPage>();
            }
            else
            {                _controller.selectedIndex = 0;
                HideWebView();
            }
            CurSelectedMsgUrl = string.Empty;
        }

        public void ShowWebView(string url)
        {
            if(null == _webView)
            {
                // Reuses a scene object named WebView if one is present before creating a new one.
                GameObject webviewGo = GameObject.Find("WebView");
                if (null == webviewGo)
                {
                    webviewGo = new GameObject("WebView");
                }
                _webView = webviewGo.AddComponent<UniWebView>();
                _webView.OnReceivedKeyCode += WebViewBackEvent;
                // Integer math scales 192 against a 1920-pixel screen height. Example: a height of
                // 1080 gives 192 * 1080 / 1920 = 108 pixels of top inset.
                int topH = 192 * UniWebViewHelper.screenHeight / 1920;
                _webView.insets = new UniWebViewEdgeInsets(topH, 0, 0, 0);
            }
            _webView.url = url;
            _webView.Load();
            _webView.Show(false, UniWebViewTransitionEdge.Right, tweenTime, () =>
            {
                Debug.Log("WebView Show Finished.");
            });
        }

        public void HideWebView()
        {
            // Expects ShowWebView to have run, since _webView is created there. The cache is
            // cleaned once the hide finishes.
            _webView.Hide(false, UniWebViewTransitionEdge.Right, tweenTime, () =>
            {
                Debug.Log("WebView Show Finished.");
                _webView.CleanCache();
            });
        }

        private void WebViewBackEvent(UniWebView webview, int keycode)
        {
            // Key code 4 hides the web view and returns the controller to the list state; other
            // codes are ignored.
            if(keycode == 4)
            {
                HideWebView();
                _controller.selectedIndex = 0;
            }
        }
    }
}

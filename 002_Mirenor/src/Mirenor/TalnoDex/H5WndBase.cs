/*
 * Base for pages that host a web view under a title bar. Init binds the title bar, then creates
 * the web view once and loads the URL from the overridable getURL. Load events keep the close and
 * back buttons in step with the web history. Subclasses supply getURL and OnCloseBtn and can route
 * web messages to PayMessage, which starts a WeChat payment for an order.
 */
using System;
using Mirenor.TalnoDex.Http;
using Mirenor.TalnoDex.FairyGUIEx;
using UnityEngine;
using FairyGUI;
using Mirenor.Passport;
using Mirenor.TalnoDex.IAP;
using DG.Tweening;

namespace Mirenor.TalnoDex
{
    public class H5WndBase: BasePage
    {
		/// <summary>
		/// Values of the msg_type argument in messages from the web page.
		/// </summary>
		public struct ReceivedMsgType
		{
			public const string Pay = "pay";
			public const string Close = "close";
		}

	    /// <summary>
	    /// Values of the channel argument; PayMessage compares it to Wechat.
	    /// </summary>
	    public struct WebPayChannel
	    {
	        public const string Wechat = "wx";
	        public const string Ali = "alipay";
	    }

		/// <summary>
		/// Key code that WebViewBackEvent treats as back.
		/// </summary>
		private const int BackKeyCode = 4;

		public GComponent TitleBar { get; private set; }
		private GButton closeBtn;
		private GButton backBtn;
		private GTextField titleTF;
		public UniWebView WebView { get; private set; }
	public GameObject webViewGameObject { get; private set; }

        public override void Init()
        {
			BindTitle();
		}

		/// <summary>
		/// Zero insets let the web view cover the strip the title bar used.
		/// </summary>
		public void HideTitle()
		{
			TitleBar.visible = false;
			WebView.insets = new UniWebViewEdgeInsets(0, 0, 0, 0);
		}
            
		void BindTitle()
		{
			TitleBar = _rootCom.GetChild("title").asCom;
			closeBtn = TitleBar.GetChild("closeBtn").asButton;
			backBtn = TitleBar.GetChild("backBtn").asButton;
			titleTF = TitleBar.GetChild("title").asTextField;
			closeBtn.onClick.Add(onCloseBtn);
			backBtn.onClick.Add(onBackBtn);

			// LoadPage must run first, because UpdateTitleBar reads WebView.
			LoadPage();
			UpdateTitleBar();
		}

		public void UpdateTitleBar()
		{
			// Exactly one button is visible: close on the first page, back once there is history.
			closeBtn.visible = !WebView.CanGoBack();
			backBtn.visible = WebView.CanGoBack();
		}

		/// <summary>
		/// Hardware back steps through web history and closes the page at the first entry.
		/// </summary>
		void OnBack()
		{
			if (WebView.CanGoBack())
			{
				WebView.GoBack();
			}
			else
			{
				OnCloseBtn();
			}
		}

		protected override void OnShow()
		{
			Utils.RegisterBackKeyListener(this, OnBack);
		}

		protected override void OnHide()
		{
			Utils.UnRegisterBackKeyListener(this);
		}

		void LoadPage()
		{
			Debug.Log("LoadPage: "+ getURL());
			if (WebView == null)
			{
				webViewGameObject = new GameObject("WebView");
				WebView = webViewGameObject.AddComponent<UniWebView>();

				// The top inset keeps the title bar clear at 192/1920 of screen height, multiplied
				// before the integer divide; a 1280-pixel screen gives 128.
				int sixNinthOfHeight = (UniWebViewHelper.screenHeight * 192) / 1920;
				WebView.insets = new UniWebViewEdgeInsets(sixNinthOfHeight, 0, 0, 0);
			}
			WebView.url = getURL();
			WebView.Load();
			WebView.Show(false, UniWebViewTransitionEdge.Right, tweenTime, () =>
			{
				Debug.Log("WebView Show Finished.");
			});
			WebView.OnLoadBegin += OnLoadBegin;
			WebView.OnLoadComplete += OnLoadComplete;
			WebView.backButtonEnable = false;
            if (null != WebView)
            {
                WebView.OnReceivedKeyCode += WebViewBackEvent;
            }
		}


		void OnLoadComplete(UniWebView webView, bool success, string errorMessag)
		{
			UpdateTitleBar();
			// Runs after every load, whatever its success, and calls the page's closeWindowMask
			// function.
			WebView.EvaluatingJavaScript("closeWindowMask()");
		}

		private void OnLoadBegin(UniWebView webView, string loadingUrl)
		{
			UpdateTitleBar();
		}


        protected virtual void OnCloseBtn()
        {
        }

        /// <summary>
        /// Subclasses override this; the base returns a fixed default address.
        /// </summary>
        protected virtual string getURL()
        {
            return "http://www.baidu.com";
        }

        private void onCloseBtn(EventContext context)
        {
            OnCloseBtn();
        }

        private void onBackBtn(EventContext context)
        {
            WebView.GoBack();
        }

        public void NotifyJavaScriptEva(string msgContent)
        {
            // msgContent is inserted as is, so callers pass a JavaScript expression; "'back'"
            // yields appCallback('back').
            WebView.EvaluatingJavaScript("appCallback("+msgContent+")");
        }

        protected virtual void WebViewBackEvent(UniWebView webView, int keyCode)
        {
            if ((null != webView) && (keyCode == BackKeyCode))
            {
                NotifyJavaScriptEva("'back'");
            }
        }

		protected override void OnDispose()
		{
            if (null != WebView)
            {
                WebView.OnReceivedKeyCode -= WebViewBackEvent;
            }
            if (null != WebView)
            {
                WebView.CleanCache();
            }
            if (null != webViewGameObject)
            {
                UnityEngine.Object.DestroyObject(webViewGameObject);
            }
			WebView.OnLoadBegin -= OnLoadBegin;
			WebView.OnLoadComplete -= OnLoadComplete;
			base.OnDispose();
		}

	  	protected void PayMessage(UniWebViewMessage message)
		{
			Debug.Log("H5WndBase PayMessage");
			// Both arguments are URL-unescaped, and an empty order ends the method.
			var order = Uri.UnescapeDataString(message.args["order"]);
			var channel = Uri.UnescapeDataString(message.args["channel"]);

			if (string.IsNullOrEmpty(order)) 
			{
				return;
			}

			if (WebPayChannel.Wechat == channel) 
			{
				Debug.Log("H5WndBase PayMessage wx");
				IAPUnityHelper.Instance.StartWechatPay(order);
			}
		}

    }
}

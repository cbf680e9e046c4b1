/*
 * Web page for the market, shown without a title bar. On show it subscribes to web messages, load
 * and script events, and the global WeChat and Alipay result events, and it unsubscribes them all
 * on hide. Pay messages go to PayMessage, close messages return to MainPage, and failed WeChat
 * payments show a toast.
 */
using System;
using Mirenor.TalnoDex.FairyGUIEx;
using UnityEngine;
using UnityEngine.Networking;

namespace Mirenor.TalnoDex
{
    public class MarketWnd : H5WndBase
    {
        public MarketWnd()
        {
        }

        public override void Init()
        {
            base.Init();
            // The title bar is hidden right after base Init builds it, so the web view fills the
            // screen.
            HideTitle();
        }

        public static void OpenWnd()
        {
            PageMgr.Instance.ShowPage<MarketWnd>("ARParadise", "MarketWnd", PageShowType.Normal);
        }

        public static void CloseWnd()
        {
            PageMgr.Instance.ShowPage<MainPage>("TalnoDex", "MainPage", PageShowType.Normal);
            PageMgr.Instance.RemovePage<MarketWnd>();
        }

        protected override void OnShow()
        {
            base.OnShow();
            WebView.OnReceivedMessage += OnReceivedMessage;
            WebView.OnLoadComplete += OnLoadComplete;
            WebView.OnEvalJavaScriptFinished += OnEvalJavaScriptFinished;
            GlobalEvent.Instance.AddListener((int)ENetCallbackEvent.WechatPayResult, WechatPayResponse); 
            GlobalEvent.Instance.AddListener((int)ENetCallbackEvent.AliPayResult, AliPayResponse); 

            // Registered after base.OnShow, which had registered OnBack for this same page.
            Utils.RegisterBackKeyListener(this, OnBackKeyEvent);
        }

        void OnBackKeyEvent()
        {
        }


        protected override void OnHide()
        {
            Utils.UnRegisterBackKeyListener(this);
            base.OnHide();
            WebView.OnReceivedMessage -= OnReceivedMessage;
            WebView.OnLoadComplete -= OnLoadComplete;
            WebView.OnEvalJavaScriptFinished -= OnEvalJavaScriptFinished;
            GlobalEvent.Instance.RemoveListener((int)ENetCallbackEvent.WechatPayResult, WechatPayResponse); 
            GlobalEvent.Instance.RemoveListener((int)ENetCallbackEvent.AliPayResult, AliPayResponse); 
      
        }

        protected void WechatPayResponse(System.Object data)
        {
            var payRes = data as object[];
            // The payload is an object array: index 0 is the success flag and index 1 is appended
            // to the toast.
            var success = (bool) payRes[0];
            if (!success)
            {
                FairyGUIUtils.ShowToast(LocalLanguage.PAY_FAILED + " " + payRes[1]);
            }
        }

        protected void AliPayResponse(System.Object data)
        {
        }

        protected override string getURL()
        {
            return NetWorkAddress.Instance.MarketURL;
        }

        protected override void OnCloseBtn()
        {
			// Removes this page before showing MainPage, the reverse of CloseWnd's order.
			PageMgr.Instance.RemovePage<MarketWnd>();
            PageMgr.Instance.ShowPage<MainPage>("TalnoDex", "MainPage", PageShowType.Normal);
            base.OnCloseBtn();
        }

        void OnReceivedMessage(UniWebView webView, UniWebViewMessage message)
        {
            Debug.Log("MarkWnd OnReceivedMessage " + message.rawMessage);
            var msgType = Uri.UnescapeDataString(message.args["msg_type"]);
            if (ReceivedMsgType.Pay == msgType)
            {
                PayMessage(message);
            }
            else if (ReceivedMsgType.Close == msgType)
            {
                OnCloseBtn();
            }
        }

        /// <summary>
        /// Serializable so JsonUtility writes the public fields; Channel "wx" and Result "ok" give
        /// {"Channel":"wx","Result":"ok"}.
        /// </summary>
        [System.Serializable]
        public class SimplePayResult
        {
            public string Channel;

            public string Result;

            public string ToJson()
            {
                return JsonUtility.ToJson(this);
            }
        }

        void OnLoadComplete(UniWebView webView, bool success, string errorMessage)
        {
            Debug.Log("OnLoadComplete load "+success + " "+errorMessage);
        }

        void OnEvalJavaScriptFinished(UniWebView webView, string result)
        {
            Debug.Log("EvalJavaScriptFinishedDelegate " + result);
        }
    }
}

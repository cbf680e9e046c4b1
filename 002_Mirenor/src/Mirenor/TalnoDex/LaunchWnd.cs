/*
 * Web page for one of three market pages (order, after-sale or address), chosen by an int passed
 * when the page is shown. Base initialization is moved into OnShow so getURL sees page_type before
 * the web view loads. The page's close message returns to MenuPage, and pay messages go to
 * PayMessage. WeChat results arrive through a global event, and failures are shown as a toast.
 */
using System;
using FairyGUI;
using Mirenor.TalnoDex.FairyGUIEx;
using UnityEngine;

namespace Mirenor.TalnoDex
{   
    public class LaunchWnd: H5WndBase
    {
        private int page_type;
        
        public LaunchWnd()
        {   
                 
        }
        
        /// <summary>
        /// Left empty so the base Init runs in OnShow, after page_type is set.
        /// </summary>
        public override void Init()
        {
            
        }

        protected override void OnShow(params object[] args)
        {
            // args[0] must be an int: 0 is order, 1 after-sale and 2 address, and getURL treats
            // any other value as order.
            page_type = (int)args[0];
            base.Init();
            HideTitle();
            base.OnShow();
            WebView.OnReceivedMessage += OnReceivedMessage;
            GlobalEvent.Instance.AddListener((int)ENetCallbackEvent.WechatPayResult, WechatPayResponse); 
        }

        protected override void OnHide()
        {
            WebView.OnReceivedMessage -= OnReceivedMessage;
            base.OnHide();
            GlobalEvent.Instance.RemoveListener((int)ENetCallbackEvent.WechatPayResult, WechatPayResponse);
        }

        protected void WechatPayResponse(System.Object data)
        {
            var payRes = data as object[];
            // The payload is an object array: index 0 is the success flag and index 1 is added to
            // the toast on failure.
            var success = (bool) payRes[0];
            if (!success)
            {
                FairyGUIUtils.ShowToast(LocalLanguage.PAY_FAILED + " " + payRes[1]);
            }
        }

        protected override string getURL()
        {
            switch (page_type)
            {
                case 0:
                    //order 购书
                    return OnOrder();
                case 1:
                    //after sale 售后
                    return OnAfterSale();
                case 2:
                    //address 收货地址
                    return OnAddress();
                default:
                    return OnOrder();
            }
        }

        private string OnOrder()
        {
            return NetWorkAddress.Instance.MarketOrderURL;
        }

        private string OnAfterSale()
        {
            return NetWorkAddress.Instance.MarketAfterSaleURL;
        }

        private string OnAddress()
        {
            return NetWorkAddress.Instance.MarketAddressURL;
        }
        protected override void OnCloseBtn()
        {
            PageMgr.Instance.ShowPage<MenuPage>("TalnoDex", "MenuPage", PageShowType.Normal);
            PageMgr.Instance.RemovePage<LaunchWnd>();

            base.OnCloseBtn();
        }

        void OnReceivedMessage(UniWebView webView, UniWebViewMessage message)
        {
            Debug.Log("OnReceivedMessage " + message.rawMessage);
            // Message types other than close and pay are ignored.
            var msgType = Uri.UnescapeDataString(message.args["msg_type"]);

            if (msgType == ReceivedMsgType.Close)
            {
                OnCloseBtn();
            }
            else if (msgType == ReceivedMsgType.Pay)
            {
                PayMessage(message);
            }
        }
    }
}

/*
 * Connects the payment flow to native Android code and to store callbacks. The Start methods reach
 * the current Unity activity through AndroidJavaClass and call static entry points of the WeChat,
 * Alipay and wallet payment classes, passing a receiver object name for the results. The
 * string-argument handlers below forward those results to IAPNetWorkDispatcher or dispatch them as
 * GlobalEvent events. Several store callbacks and start methods have empty bodies or only log or
 * show the panel.
 */
using UnityEngine;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.Http;
using LitJson;
using RalviTor.Core;

namespace Mirenor.TalnoDex.IAP
{
    public class IAPUnityHelper : SingletonComponent<IAPUnityHelper>
    {
        void Awake()
        {

        }

        // Use this for initialization
        void Start()
        {
            // The object is renamed to "IAPUnityHelper", the same name passed as receiver in
            // StartWechatPay and StartAliPay, so the two must stay equal.
            name = "IAPUnityHelper";
        }

        public void StartBuyProduct(string productId, string username)
        {
            Debug.Log("start buy productId : " + productId);
        }

        void PreBuyProductFailed(string productInfo)
        {
            //提示购买失败，创建订单失败
            WaitingNetResponsePanel waitingNetRspPanel = PageMgr.Instance.ShowPage<WaitingNetResponsePanel>("Common", "WaitingNetWorkRspPanel");
            waitingNetRspPanel.InitToNormalConfirmPanel(LocalLanguage.BUY_PRODUCT_FAILED);
        }

        void GotProductsSuccess()
        {
        }

        void BuyProductSuccess(string productInfo)
        {
        }

        void BuyProudctFailed(string transactionIdentifier)
        {
            WaitingNetResponsePanel waitingNetRspPanel = PageMgr.Instance.ShowPage<WaitingNetResponsePanel>("Common", "WaitingNetWorkRspPanel");
            waitingNetRspPanel.InitToNormalConfirmPanel(LocalLanguage.BUY_PRODUCT_FAILED);
        }

        /// <summary>
        /// Purchase and restore receipts both take the "product#transaction#receipt" path in
        /// ParseAndVerifyReceiptData.
        /// </summary>
        void VerifyProductReceiptData(string receiptData)
        {
            SingletonComponent<IAPNetWorkDispatcher>.Instance.ParseAndVerifyReceiptData(receiptData);
        }

        void VerifyProductReceiptDataRestore(string receiptData)
        {
            SingletonComponent<IAPNetWorkDispatcher>.Instance.ParseAndVerifyReceiptData(receiptData);
        }

        public void CompletedSKPaymentTransaction(string identifier)
        {
        }
        #region restore purchase

        public void StartRestoreProduct(string productIdentifier)
        {
        }

        /// <summary>
        /// Drops one product from the dispatcher's pending restore set, which closes the panel once
        /// none is left.
        /// </summary>
        public void RestoreProductFailed(string productIdentifier)
        {
            SingletonComponent<IAPNetWorkDispatcher>.Instance.RemoveRestoreTransaction(productIdentifier);
        }

        public void CancelRestoreProducts()
        {
            SingletonComponent<IAPNetWorkDispatcher>.Instance.RemoveRestoreTransactions();
        }

        public void RestoreTransactions(string productIds, string username)
        {
            Debug.Log("RestoreTransactions");
        }

        /// <summary>
        /// Only shows the connecting panel; StartRestoreTransactions records the product as pending
        /// after this call.
        /// </summary>
        public void RestoreTransaction(string productId, string username)
        {
            WaitingNetResponsePanel waitingNetRspPanel = PageMgr.Instance.ShowPage<WaitingNetResponsePanel>("Common", "WaitingNetWorkRspPanel");
            waitingNetRspPanel.InitToConnectPanel(LocalLanguage.WAITING_APPSTORE_SERVER_RESPONSE);
        }
        #endregion

        /// <summary>
        /// Converts the WeChat result code to a flag, "0" meaning success, and dispatches { flag,
        /// code } as an object array under ENetCallbackEvent, not Event_Id.
        /// </summary>
        public void WechatPayResponse(string errCode)
        {
            bool sucess = "0" == errCode;// success

            Debug.Log("IAPUnityHelper WechatPayResponse " + errCode);

            object[] outParam = { sucess, errCode };
            GlobalEvent.Instance.Dispatch((int)ENetCallbackEvent.WechatPayResult, outParam);
        }

        /// <summary>
        /// Passes the server-signed WeChat order fields to the native StartPay in a fixed order:
        /// activity, receiver name, appid, partnerid, prepayid, package, noncestr, timestamp, sign.
        /// </summary>
        public void StartWechatPay(PayOrderInfo requestProduct ){
            string appid = requestProduct.wechatOrderInfo.appid;
            string partnerid = requestProduct.wechatOrderInfo.partnerid;
            string prepayid = requestProduct.wechatOrderInfo.prepayid;
            string package = requestProduct.wechatOrderInfo.package;
            string noncestr = requestProduct.wechatOrderInfo.noncestr;
            string timestamp = requestProduct.wechatOrderInfo.timestamp;
            string sign = requestProduct.wechatOrderInfo.sign;
            string order_id = requestProduct.order_id;
            
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject android = jc.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass jc_wxapi = new AndroidJavaClass("com.mirenor.modou.cn.wxapi.WXPayEntryActivity");
            jc_wxapi.CallStatic("StartPay", android, "IAPUnityHelper", appid, partnerid, prepayid, package, noncestr, timestamp, sign);
        }

        /// <summary>
        /// JSON variant of StartWechatPay; package is fixed instead of read from the JSON, and a
        /// missing or non-string field logs the error and starts no payment.
        /// </summary>
        public void StartWechatPay(string orderInfo)
        {
            JsonData jsonInfo = (JsonData)JsonMapper.ToObject(orderInfo);
            string appid,partnerid,prepayid,package,noncestr,timestamp,sign;
            try{
                appid = (string)jsonInfo["appid"];
                partnerid = (string)jsonInfo["partnerid"];
                prepayid = (string)jsonInfo["prepayid"];
                package = "Sign=WXPay";
                noncestr = (string)jsonInfo["noncestr"];
                timestamp = (string)jsonInfo["timestamp"];
                sign = (string)jsonInfo["sign"];
            }catch (System.Exception e){
                Debug.LogError(e.Message);
                return;
            }
            
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject android = jc.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass jc_wxapi = new AndroidJavaClass("com.mirenor.modou.cn.wxapi.WXPayEntryActivity");
            jc_wxapi.CallStatic("StartPay", android, "IAPUnityHelper", appid, partnerid, prepayid, package, noncestr, timestamp, sign);
        }

        /// <summary>
        /// Passes the order string from the server to the native pay activity without changes.
        /// </summary>
        public void StartAliPay(string requestInfo)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject android = jc.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass jc_payapi = new AndroidJavaClass("com.mirenor.modou.alipay.PayActivity");
            jc_payapi.CallStatic("CreatePayActivityAndStartPay", android, requestInfo, "IAPUnityHelper");
        }

        /// <summary>
        /// A result that parses as JSON goes to AliPayComplete; if the fields cannot be read, the
        /// status becomes "0" and resultInfo stays empty, which AliPayComplete treats as a failure.
        /// </summary>
        public void AlipayResponse(string result)
        {
            JsonData resultData = JsonMapper.ToObject(result);
            if (null != resultData )
            {
                string resultStatus;
                string resultInfo = string.Empty;
                try
                {
                    resultStatus = (string)resultData["resultStatus"];
                    resultInfo = (string)resultData["result"];
                }
                catch (System.Exception e)
                {
                    Debug.LogError("IAPUnityHelper AlipayResponse " + e.Message);
                    resultStatus = "0";
                }

                IAPNetWorkDispatcher.Instance.AliPayComplete(resultStatus, resultInfo);
            }
            else
            {
                FairyGUIUtils.ShowToast(LocalLanguage.USER_CANCEL_PAY);
            }
        }

        /// <summary>
        /// Unlike the other payments, the receiver is taken from gameObject.name and the callback
        /// method "PayComplete" is named explicitly.
        /// </summary>
        public void StartMirenorPay(string orderInfo)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject android = jc.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass jc_payapi = new AndroidJavaClass("com.mirenor.wallet.PTWallet");
            jc_payapi.CallStatic("startPay", android, orderInfo, gameObject.name, "PayComplete");
        }

        /// <summary>
        /// Expects "orderInfo#code"; a missing '#' or a non-numeric code makes the indexing or
        /// int.Parse throw.
        /// </summary>
        public void PayComplete(string result)
        {
            Debug.Log("MirenorPayComplete " + result);
            string[] resultInfo = result.Split('#');
            string orderInfo = resultInfo[0];
            int code = int.Parse(resultInfo[1]);
        }
    }
}

/*
 * Sends the app's purchase requests and routes their responses: the goods list, order creation for
 * WeChat, Alipay and wallet payments, store receipt verification and restore, and Alipay result
 * verification. Each request pairs an HttpRequest with a parser whose callback here handles the
 * reply. The shared WaitingNetResponsePanel is shown while a request is pending and then switched
 * to a confirm message or removed. Store-side steps go through IAPUnityHelper, which later calls
 * back into ParseAndVerifyReceiptData, RemoveRestoreTransaction and AliPayComplete.
 * curRestoreTransactions holds the product ids still being restored, both to block overlapping
 * restores and to decide when the success message appears.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.Http;
using LitJson;
using Mirenor.Passport;
using RalviTor.Core;

namespace Mirenor.TalnoDex.IAP
{
    public class IAPNetWorkDispatcher : SingletonComponent<IAPNetWorkDispatcher>
    {
        private Dictionary<MsgResponseId, List<System.Action<string, object>>> completedCallbacks;

        private List<string> curPayOrders = new List<string>();

        /// <summary>
        /// Product ids with a restore still pending; a receipt success or failure, a store failure
        /// or a cancel removes them.
        /// </summary>
        private List<string> curRestoreTransactions = new List<string>();

        void Awake()
        {
            curPayOrders.Clear();
        }

        /// <summary>
        /// Always returns "android"; IAPContentDownloader also sends this value as its channel
        /// field.
        /// </summary>
        public static string GetChannel()
        {
            string channel = string.Empty;
            channel = "android";
            
            return channel;
        }

        /// <summary>
        /// Sends the request first and then shows the connecting panel, unless hideTips is set.
        /// </summary>
        public void GetGoodsListReq(int bookId, bool hideTips = false)
        {
            //获取商品列表应答协议
            HttpRequest reqGoodsList = new HttpRequest(NetWorkAddress.Instance.GetGoodsListUri(), 
                new GoodsListMsgParser(this, GetGoodsListRsp, HttpDataType.Text), HttpPriority.Normal);
            string testChannel = GetChannel();

            reqGoodsList.AddField("book_id", bookId);
            reqGoodsList.AddField("channel", testChannel);
            reqGoodsList.AddUserInfoArguments();
            reqGoodsList.SendRequest();

            if (!hideTips)
            {
                //提示用户正在连接服务器，请等待
                WaitingNetResponsePanel waitingNetRspPanel = PageMgr.Instance.ShowPage<WaitingNetResponsePanel>("Common", "WaitingNetWorkRspPanel");
                waitingNetRspPanel.InitToConnectPanel(LocalLanguage.GET_PRODUCTS_INFO);
            }
        }

        /// <summary>
        /// The panel is removed and the raw response dispatched whether or not it carries an error,
        /// so GetProductsInfo listeners must check ErrorMsg themselves.
        /// </summary>
        private void GetGoodsListRsp(HttpResponse response)
        {
            PageMgr.Instance.RemovePage<WaitingNetResponsePanel>();

            GlobalEvent.Instance.Dispatch(Event_Id.GetProductsInfo, response);
        }

        public void CreateProductOrder(int goodsId, PayChannel channel)
        {
            PayOrderMsgParser rspParser = new PayOrderMsgParser(this, CreateProductOrderRsp, HttpDataType.Text);

            HttpRequest reqCreateOrder = new HttpRequest(NetWorkAddress.Instance.GetCreateOrderUri(), rspParser, HttpPriority.Normal);
            reqCreateOrder.AddField("goods_id", goodsId);
            reqCreateOrder.AddField("pay_type", PayOrderMsgParser.GetPayChannelName(channel));
            reqCreateOrder.AddField("channel", "android");
            reqCreateOrder.AddUserInfoArguments();
            reqCreateOrder.SendRequest();

            WaitingNetResponsePanel waitingNetRspPanel = PageMgr.Instance.ShowPage<WaitingNetResponsePanel>("Common", "WaitingNetWorkRspPanel");
            waitingNetRspPanel.InitToConnectPanel(LocalLanguage.CREATE_ORDER);
        }

        /// <summary>
        /// On success the waiting panel is closed and the payment SDK chosen by the server's
        /// channel field is started; any other channel value starts nothing.
        /// </summary>
        private void CreateProductOrderRsp(HttpResponse response)
        {
            if (string.IsNullOrEmpty(response.ErrorMsg))
            {
                GlobalEvent.Instance.Dispatch(Event_Id.CreateProductOrder, response);

                PayOrderMsgParser parser = response as PayOrderMsgParser;
                PageMgr.Instance.RemovePage<WaitingNetResponsePanel>();

                if (parser.Data.channel == PayChannel.Wechat)
                {
                    IAPUnityHelper.Instance.StartWechatPay(parser.Data);
                }
                else if (parser.Data.channel == PayChannel.AliPay)
                {
                    IAPUnityHelper.Instance.StartAliPay(parser.Data.aliOrderInfo);
                }
                else if (parser.Data.channel == PayChannel.MirenorPay)
                {
                    IAPUnityHelper.Instance.StartMirenorPay(parser.Data.mirenorOrderInfo);
                }
            }
            else
            {
                Debug.Log(response.ErrorMsg);
                // The same panel page is reused and switched into a confirm dialog carrying the
                // failure text.
                WaitingNetResponsePanel waitingNetRspPanel = PageMgr.Instance.ShowPage<WaitingNetResponsePanel>("Common", "WaitingNetWorkRspPanel");
                waitingNetRspPanel.InitToNormalConfirmPanel(LocalLanguage.CREATE_ORDER_FAILED);
            }
        }

        public void CancelProductOrderReq(string orderId)
        {
            HttpRequest reqCancelOrder = new HttpRequest(NetWorkAddress.Instance.GetCancelOrderUri(), new CancelOrderParser(this, CancelProductOrderRsp, HttpDataType.Text), HttpPriority.Normal);
            reqCancelOrder.AddField("order_id", orderId);
            reqCancelOrder.AddUserInfoArguments();
            reqCancelOrder.SendRequest();
        }

        /// <summary>
        /// The cancel response is accepted and ignored.
        /// </summary>
        private void CancelProductOrderRsp(HttpResponse response)
        {
        }

        #region apple pay
        public void StartApplePay(string productId)
        {
            //提示用户正在连接Apple Store服务器
            WaitingNetResponsePanel waitingNetRspPanel = PageMgr.Instance.ShowPage<WaitingNetResponsePanel>("Common", "WaitingNetWorkRspPanel");
            waitingNetRspPanel.InitToConnectPanel(LocalLanguage.WAITING_APPSTORE_SERVER_RESPONSE);

            IAPUnityHelper.Instance.StartBuyProduct(productId, PassportDataMgr.Instance.Data.UId.ToString());
        }

        /// <summary>
        /// Handles receipt data from the store helper; the string must contain at least two '#'
        /// characters, otherwise indexing or Substring throws.
        /// </summary>
        public void ParseAndVerifyReceiptData(string data)
        {
            //提示用户正在验证凭证
            WaitingNetResponsePanel waitingNetRspPanel = PageMgr.Instance.ShowPage<WaitingNetResponsePanel>("Common", "WaitingNetWorkRspPanel");
            waitingNetRspPanel.InitToConnectPanel(LocalLanguage.RECEIPT_VERIFY);

            //格式：product_id + "#" + transactionId + "#" + receipt;
            string[] dataInfo = data.Split(new char[] { '#' });
            string productId = dataInfo[0];
            string transactionId = dataInfo[1];
            int headCount = productId.Length + transactionId.Length + 2;
            // The receipt is cut out by offset rather than taken from the split, so it may itself
            // contain '#'; for "p1#t9#ab#cd", headCount is 2 + 2 + 2 = 6 and the receipt is
            // "ab#cd".
            string receipt = data.Substring(headCount, data.Length - headCount);

            // An empty receipt, or the literal text "(null)", sends no request, and the connecting
            // panel stays as it was.
            if (!string.IsNullOrEmpty(receipt) && "(null)" != receipt)
            {
                Debug.Log("ParseAndVerifyReceiptData transactionId: " + transactionId + " -- " + productId);

                // The receipt rides on the parser so ApplePayAppOrderRsp can forward it once the
                // server returns an order id.
                PayOrderMsgParser rspParser = new PayOrderMsgParser(this, ApplePayAppOrderRsp, HttpDataType.Text);
                //注入support-app所需参数
                rspParser.ReceiptCacheData = new ReceiptCacheDataInfo(productId, transactionId, receipt);

                HttpRequest reqCreateOrder = new HttpRequest(NetWorkAddress.Instance.GetCreateOrderUri(), rspParser, HttpPriority.Normal);
                reqCreateOrder.AddField("product_id", productId);
                reqCreateOrder.AddField("pay_type", "apple");
                reqCreateOrder.AddField("trade_no", transactionId);
                reqCreateOrder.AddField("channel", "android");
                reqCreateOrder.AddUserInfoArguments();
                reqCreateOrder.SendRequest();
            }
        }

        /// <summary>
        /// Second step of store verification: with the order created, the cached receipt is sent to
        /// VerifyReceiptData.
        /// </summary>
        private void ApplePayAppOrderRsp(HttpResponse response)
        {
            PayOrderMsgParser parser = response as PayOrderMsgParser;

            if (!string.IsNullOrEmpty(parser.ErrorMsg))
            {
                WaitingNetResponsePanel rspPanel = PageMgr.Instance.GetPage<WaitingNetResponsePanel>();
                // Re-initialises only if the panel is not already a confirm dialog, so an earlier
                // confirm message is not replaced.
                if (rspPanel.CurShowType != WaitingNetResponsePanel.ShowType.Confirm)
                {
                    rspPanel.InitToNormalConfirmPanel(LocalLanguage.GET_VERIFY_DATA_FAILED);
                }
                return;
            }

            Debug.Log("ApplePayAppOrderRsp: " + parser.Data.product_id);
            WaitingNetResponsePanel waitingNetRspPanel = PageMgr.Instance.ShowPage<WaitingNetResponsePanel>("Common", "WaitingNetWorkRspPanel");
            if (null != parser)
            {
                if (null != parser.ReceiptCacheData)
                {
                    if (!string.IsNullOrEmpty(parser.ReceiptCacheData.Receipt))
                    {
                        VerifyReceiptData(parser.Data.order_id, parser.Data.product_id, parser.ReceiptCacheData);
                    }
                    else
                    {
                        //验证失败
                        waitingNetRspPanel.InitToConnectPanel(LocalLanguage.RECEIPT_VERIFY_FAILED);
                        Debug.LogWarning("not exist receipt data! " + parser.Data.product_id);
                    }
                }
                else
                {
                    //验证失败
                    waitingNetRspPanel.InitToConnectPanel(LocalLanguage.RECEIPT_VERIFY_FAILED);
                    Debug.LogWarning("not exist receipt data! " + parser.Data.product_id);
                }
            }
            else
            {
                waitingNetRspPanel.InitToNormalConfirmPanel(LocalLanguage.PAY_FAILED_INFO);
            }
        }

        /// <summary>
        /// The order id from the server, not the store transaction id, identifies the purchase in
        /// verification.
        /// </summary>
        private void VerifyReceiptData(string orderId, string productId, ReceiptCacheDataInfo receiptData)
        {
            ReceiptMsgParser rspParser = new ReceiptMsgParser(this, VerifyReceiptDataRsp, HttpDataType.Text);
            rspParser.ProductId = productId;

            HttpRequest reqReceiptVerify = new HttpRequest(NetWorkAddress.Instance.GetReceiptDataVerifyUri(), rspParser, HttpPriority.Normal);
            reqReceiptVerify.AddField("order_id", orderId);
            reqReceiptVerify.AddField("receipt", receiptData.Receipt);

            string version = PTUniInterface.GetAppVersion() + "." + PTUniInterface.GetBuildNumOrVersionCode();
            reqReceiptVerify.AddField("version", version);

            reqReceiptVerify.AddUserInfoArguments();
            reqReceiptVerify.SendRequest();
        }

        /// <summary>
        /// Final step of verification; during a restore it also tracks which products are still
        /// pending.
        /// </summary>
        private void VerifyReceiptDataRsp(HttpResponse response)
        {
            ReceiptMsgParser parser = response as ReceiptMsgParser;

            WaitingNetResponsePanel waitingNetRspPanel = PageMgr.Instance.ShowPage<WaitingNetResponsePanel>("Common", "WaitingNetWorkRspPanel");

            Debug.Log("VerifyReceiptDataRsp");
            if (string.IsNullOrEmpty(parser.ErrorMsg))
            {
                GlobalEvent.Instance.Dispatch(Event_Id.VerifyReceiptDataResult, parser.GoodsId);

                //防止多次执行
                if (curRestoreTransactions.Count > 0)
                {
                    // The count is checked before the removal below, so the success dialog appears
                    // only for the last pending product; with three restores, only the third
                    // success shows it.
                    if (curRestoreTransactions.Count == 1)
                    {
                        waitingNetRspPanel.InitToNormalConfirmPanel(LocalLanguage.RESTORED_PRODUCT_SUCCESS);
                    }
                    Debug.Log("VerifyReceiptDataRsp: " + curRestoreTransactions.Count + " " + parser.ProductId);
                    curRestoreTransactions.Remove(parser.ProductId);
                }
                else
                {
                    waitingNetRspPanel.InitToNormalConfirmPanel(LocalLanguage.RESTORED_PRODUCT_SUCCESS);
                }
            }
            else
            {
                //验证失败
                waitingNetRspPanel.InitToNormalConfirmPanel(LocalLanguage.RECEIPT_VERIFY_FAILED);
                // A failed product is also removed, so the restore set does not keep waiting on
                // it.
                curRestoreTransactions.Remove(parser.ProductId);
                Debug.Log("VerifyReceiptDataRsp: " + parser.ProductId);
            }
        }

        /// <summary>
        /// Ignored while a restore is running or when the list is empty; otherwise each product is
        /// handed to IAPUnityHelper and recorded as pending.
        /// </summary>
        public void StartRestoreTransactions(List<string> productIds)
        {
            if (curRestoreTransactions.Count > 0)
            {
                Debug.LogWarning("Current restoring...");
                return;
            }

            if (productIds.Count <= 0)
            {
                Debug.Log("no products need restore");
                return;
            }

            string username = PassportDataMgr.Instance.Data.UId.ToString();
            WaitingNetResponsePanel waitingNetRspPanel = PageMgr.Instance.ShowPage<WaitingNetResponsePanel>("Common", "WaitingNetWorkRspPanel");
            waitingNetRspPanel.InitToConnectPanel(LocalLanguage.RESTORING_PRODUCT_TIPS);
            for (int i = 0; i < productIds.Count; i++)
            {
                IAPUnityHelper.Instance.RestoreTransaction(productIds[i], username);
                curRestoreTransactions.Add(productIds[i]);
            }
        }

        /// <summary>
        /// Called when the store reports that a restore failed; the waiting panel closes once no
        /// product is left.
        /// </summary>
        public void RemoveRestoreTransaction(string productId)
        {
            curRestoreTransactions.Remove(productId);
            if (curRestoreTransactions.Count <= 0)
            {
                PageMgr.Instance.RemovePage<WaitingNetResponsePanel>();
            }
        }

        /// <summary>
        /// Cancels the whole restore: the panel closes and every pending id is dropped.
        /// </summary>
        public void RemoveRestoreTransactions()
        {
            PageMgr.Instance.RemovePage<WaitingNetResponsePanel>();

            curRestoreTransactions.Clear();
        }
        #endregion

        /// <summary>
        /// Dispatches VerifyReceiptDataResult with a null payload and sends no request.
        /// </summary>
        public void WechatPayRecheck()
        {
            GlobalEvent.Instance.Dispatch(Event_Id.VerifyReceiptDataResult, null);
        }

        /// <summary>
        /// Response handler for the Alipay verification request sent by AliPaySuccess; on success
        /// it dispatches the goods id like store verification does.
        /// </summary>
        private void WechatPayRecheckRsp(HttpResponse response)
        {
            ReceiptMsgParser parser = response as ReceiptMsgParser;

            WaitingNetResponsePanel waitingNetRspPanel = PageMgr.Instance.ShowPage<WaitingNetResponsePanel>("Common", "WaitingNetWorkRspPanel");

            if (string.IsNullOrEmpty(parser.ErrorMsg))
            {
                waitingNetRspPanel.InitToConnectPanel(LocalLanguage.BUY_PRODUCT_SUCCESS);
                GlobalEvent.Instance.Dispatch(Event_Id.VerifyReceiptDataResult, parser.GoodsId);
            }
            else
            {
                //验证失败
                waitingNetRspPanel.InitToNormalConfirmPanel(LocalLanguage.RECEIPT_VERIFY_FAILED);
            }
        }

        /// <summary>
        /// 阿里支付成功回调
        /// </summary>
        private void AliPaySuccess(string resultInfo)
        {
            // The order id is nested under "alipay_trade_app_pay_response" in the payment result
            // JSON; a missing key or a non-string value throws and ends in the toast below.
            JsonData resultData = JsonMapper.ToObject(resultInfo);
            if (null != resultData)
            {
                string orderId;
                try
                {
                    orderId = (string)resultData["alipay_trade_app_pay_response"]["out_trade_no"];
                }
                catch (System.Exception)
                {
                    FairyGUIUtils.ShowToast(LocalLanguage.RECEIPT_VERIFY_FAILED);
                    return;
                }

                WaitingNetResponsePanel waitingNetRspPanel = PageMgr.Instance.ShowPage<WaitingNetResponsePanel>("Common", "WaitingNetWorkRspPanel");
                waitingNetRspPanel.InitToNormalConfirmPanel(LocalLanguage.PAY_FAILED_INFO);

                // Verification sends only the order id and version, without a receipt field.
                HttpRequest wechatPayVerify = new HttpRequest(NetWorkAddress.Instance.GetReceiptDataVerifyUri(),
                    new ReceiptMsgParser(this, WechatPayRecheckRsp, HttpDataType.Text), 
                    HttpPriority.Normal);
                wechatPayVerify.AddField("order_id", orderId);
                string version = PTUniInterface.GetAppVersion() + "." + PTUniInterface.GetBuildNumOrVersionCode();
                wechatPayVerify.AddField("version", version);
                wechatPayVerify.AddUserInfoArguments();
                wechatPayVerify.SendRequest();
            }
        }

        /// <summary>
        /// Only status "9000" goes on to verification; any other status is shown in a toast with
        /// the status text in brackets.
        /// </summary>
        public void AliPayComplete(string status, string resultInfo)
        {
            if ("9000" == status)
            {
                AliPaySuccess(resultInfo);
            }
            else
            {
                FairyGUIUtils.ShowToast(LocalLanguage.PAY_FAILED + "[" + status + "]");
            }
        }

        public static string GetDeviceId()
        {
            return RalviTor.PTUGame.Instance.mirenorUniqueDeviceId;
        }
    }
}

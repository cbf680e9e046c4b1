/*
 * Parses the server's payment-order reply into a PayOrderInfo and maps pay channel names to and
 * from PayChannel. Parse reads the goods, price, order and product ids, picks the channel from
 * "pay_type", and then reads that channel's own order info.
 */
using System;
using LitJson;
using Mirenor.TalnoDex.IAP;
using UnityEngine;

namespace Mirenor.TalnoDex.Http
{
	[System.Serializable]
	public class WechatOrderInfo
	{
		public string appid;
		public string partnerid;
		public string prepayid;
		public string package;
		public string noncestr;
		public string timestamp;
		public string sign;
	}

	/// <summary>
	/// Only the field for the parsed channel is filled (wechatOrderInfo with wechatOrderInfoJson,
	/// aliOrderInfo, or mirenorOrderInfo); the others stay null.
	/// </summary>
	public class PayOrderInfo
	{
		public int goods_id;
		public string price;
		public string order_id;
		public string product_id;
		public string aliOrderInfo;
		public string mirenorOrderInfo;
		public WechatOrderInfo wechatOrderInfo;
		public string wechatOrderInfoJson;
		public PayChannel channel;
	}

	/// <summary>
	/// Keeps a product id, transaction id and receipt together; Parse neither reads nor sets
	/// ReceiptCacheData or Restore.
	/// </summary>
	public class ReceiptCacheDataInfo
	{
		public string ProductId;
		public string TransactionId;
		public string Receipt;

        public ReceiptCacheDataInfo(string productId, string transactionId, string receipt)
        {
            this.ProductId = productId;
            this.TransactionId = transactionId;
            this.Receipt = receipt;
        }
	}
	public class PayOrderMsgParser : HttpResponse
	{
		public ReceiptCacheDataInfo ReceiptCacheData;

		public bool Restore = false;

		public PayOrderMsgParser (object target, Action<HttpResponse> callback, HttpDataType type)
			: base (target, callback, type)
		{
		}
		public  PayOrderInfo Data {
			get;
			private set;
		}
		/// <summary>
		/// "pay_type" decides how "orderInfo" is read. WeChat: a nested object, kept both parsed
		/// and as raw JSON. Alipay: a plain string. MirenorPay: raw JSON. The App Store channel
		/// reads no orderInfo.
		/// </summary>
		public override void Parse ()
		{
			base.Parse ();
			if (String.IsNullOrEmpty (ErrorMsg)) {
				Debug.Log("PayOrderMsgParser "+textData);
				JsonData data = JsonFormatData["data"];
				Data = new PayOrderInfo ();
				// goods_id is read as an int and the remaining fields as strings.
				Data.goods_id = (int)data ["goods_id"];
				Data.price = (string)data ["price"];
				Data.order_id = (string)data ["order_id"];
				Data.product_id = (string)data ["product_id"];
				string channel = (string)data ["pay_type"];
				Data.channel = GetPayChannelType (channel);
				// An unknown "pay_type" leaves Data set with its ids filled and channel None, and
				// reports the failure through ErrorMsg instead of throwing.
				if (Data.channel == PayChannel.None) {
					ErrorMsg = LocalLanguage.CHANNEL_ERROR;
					return;
				}
				if (Data.channel == PayChannel.Wechat) {
					string wechatOrderInfoJson = data ["orderInfo"].ToJson();
					Data.wechatOrderInfo = JsonUtility.FromJson<WechatOrderInfo> (wechatOrderInfoJson);
					Data.wechatOrderInfoJson = wechatOrderInfoJson;
				} else if (Data.channel == PayChannel.AliPay) {
					Data.aliOrderInfo = (string)data["orderInfo"];
				}
				else if (Data.channel == PayChannel.MirenorPay) {
					Data.mirenorOrderInfo = data["orderInfo"].ToJson();
					Debug.Log (Data.mirenorOrderInfo);
				}
			}
		}
		/// <summary>
		/// Uses an exact, case-sensitive match: "wxpay" gives Wechat, while "WXPAY" or null logs an
		/// error and gives None.
		/// </summary>
		public static PayChannel GetPayChannelType(string channel)
		{
			if ("apple" == channel) {
				return PayChannel.Appstore;
			} 
			else if ("wxpay" == channel) { 
				return PayChannel.Wechat;
			}
			else if ("alipay" == channel) {
				return PayChannel.AliPay;
			}
			else if ("mirenor" == channel) {
				return PayChannel.MirenorPay;
			}
			
			Debug.LogError("PayChannel error! " + channel);
			return PayChannel.None;
		}

		/// <summary>
		/// For Wechat the name is "WX_APP", not "wxpay", so passing it back through
		/// GetPayChannelType gives None; the other channels round-trip, and None logs an error and
		/// returns an empty string.
		/// </summary>
		public static string GetPayChannelName(PayChannel channel)
		{
			if(channel == PayChannel.Appstore)
			{
				return "apple";
			}else if(channel == PayChannel.AliPay){
				return "alipay";
			}else if(channel == PayChannel.Wechat)
			{
				return "WX_APP";
			}else if(channel == PayChannel.MirenorPay)
			{
				return "mirenor";
			}
			Debug.LogError("PayChannel error! "+channel);
			return string.Empty;
		}
	}
}

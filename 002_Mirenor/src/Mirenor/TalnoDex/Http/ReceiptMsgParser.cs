/*
 * Parses a receipt verification reply, taking the goods id and storing the "trade_no" value as
 * TransactionId.
 */
using System;
using LitJson;
using UnityEngine;


namespace Mirenor.TalnoDex.Http
{
	public class ReceiptMsgParser : HttpResponse
	{
		/// <summary>
		/// Parse does not set this, so it holds whatever a caller stores.
		/// </summary>
		public string ProductId;

		public ReceiptMsgParser (object target, Action<HttpResponse> callback, HttpDataType type)
			: base (target, callback, type)
		{
		}
		public int GoodsId {
			get;
			private set;
		}

		public string TransactionId{
			get;
			private set;
		}

		public override void Parse ()
		{
			base.Parse ();
			if(String.IsNullOrEmpty (ErrorMsg)){
				Debug.Log("ReceiptMsgParser: "+textData);
			JsonData data = JsonFormatData ["data"];
			GoodsId = (int)data ["goods_id"];
			TransactionId = (string)data["trade_no"];
			}
			else
			{
				Debug.Log(" ====ReceiptMsgParser===");
			}
		}
	}
}

/*
 * Parses a reply about an existing payment order into PayOrder once both the base parse and
 * ResultVerify report no error; PayOrder stays null if either check fails.
 */
using System;
using LitJson;
using Mirenor.TalnoDex.IAP;

namespace Mirenor.TalnoDex.Http
{
	public class PayOrdersMsgParser : HttpResponse
	{
		public PayOrdersMsgParser (UnityEngine.Object target, Action<HttpResponse> callback, HttpDataType type)
			: base (target, callback, type)
		{
		}
		public  PayOrderInfo PayOrder {
			get;
			private set;
		}
		public override void Parse ()
		{
			base.Parse ();

			if(!String.IsNullOrEmpty (ErrorMsg))
			{
				return;
			}

			JsonData jsonData = null;
			string error = ResultVerify(out jsonData);
			if(String.IsNullOrEmpty(error))
			{
				UnityEngine.Debug.Log(textData);
				JsonData data = jsonData["data"];
				// Only price, order_id and product_id are copied; the other PayOrderInfo fields
				// are left unset.
				PayOrder = new PayOrderInfo();
				PayOrder.price = (string)data ["price"];
				PayOrder.order_id = (string)data ["order_id"];
				PayOrder.product_id = (string)data ["product_id"];
				string channel = (string)data ["pay_type"];
			}
		}
	}
}

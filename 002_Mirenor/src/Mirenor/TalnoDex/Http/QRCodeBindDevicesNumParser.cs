/*
 * Reads a QR code's bind status from "data": the code string, how many more devices may bind it,
 * and its book id. On error it logs ErrorMsg and leaves the properties at their defaults.
 */
using System;
using LitJson;
using UnityEngine;

namespace Mirenor.TalnoDex.Http
{
	public class QRCodeBindDevicesNumParser : HttpResponse
	{		
		/// <summary>
		/// Text is the default response type.
		/// </summary>
		public QRCodeBindDevicesNumParser (object target, Action<HttpResponse> callback, HttpDataType type = HttpDataType.Text)
			: base (target, callback, type)
		{
		}
		public string QRCode {
			get;
			private set;
		}
		public int RemainDeviceNum {
			get;
			private set;
		}
		public int BookId {
			get;
			private set;
		}
		public override void Parse ()
		{
			base.Parse ();
			Debug.Log ("QRCodeBindDevicesNumParser: " + textData);

			if (String.IsNullOrEmpty (ErrorMsg)) {
				JsonData data = JsonFormatData ["data"];
				QRCode = (string)data ["code"];
				RemainDeviceNum = (int)data["remain_device"];
				BookId = (int)data ["book_id"];
			}

			else {
				Debug.Log ("QRCodeVerify message data format error! " + ErrorMsg);
			}
		}
	}
}

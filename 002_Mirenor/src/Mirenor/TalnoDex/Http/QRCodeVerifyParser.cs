/*
 * Parses a QR code verification into the code id, remaining device count and book id, plus the
 * book's free goods. Each free item is also cached in memory and on disk through
 * GoodsListMsgCacheParser.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;


namespace Mirenor.TalnoDex.Http
{
	public class QRCodeVerifyParser : HttpResponse
	{
		public List<GoodsInfo> FreeGoodsInfoList = new List<GoodsInfo> ();

		public QRCodeVerifyParser (object target, Action<HttpResponse> callback, HttpDataType type = HttpDataType.Text)
			: base (target, callback, type)
		{
		}
		public int CodeId {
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
			if (String.IsNullOrEmpty (ErrorMsg)) {

				JsonData data = JsonFormatData ["data"];
				CodeId = (int)data ["code_id"];
				RemainDeviceNum = (int)data ["remain_device"];
				BookId = (int)data ["book_id"];
				JsonData freeGoodsInfoData = data ["free_goods"];

				int freeGoodCount = freeGoodsInfoData.Count;

				// The list is cleared only when free goods arrive; with an empty "free_goods"
				// array it keeps whatever it held before.
				if (freeGoodCount > 0) {
					FreeGoodsInfoList.Clear ();
					for (int i = 0; i < freeGoodCount; ++i) {
						FreeGoodsInfoList.Add (JsonUtility.FromJson<GoodsInfo> (freeGoodsInfoData [i].ToJson ()));
					}

					// Caching runs only after the whole list is parsed, writing one .info file per
					// item.
					for (int i = 0; i < freeGoodCount; ++i)
                    {
                        Singleton<GoodsListMsgCacheParser>.Instance.CacheOnlineGoodsInfoToLocalStorage(FreeGoodsInfoList[i]);
                    }
				}
				
			} else {

				UnityEngine.Debug.Log ("QRCodeVerify message data format error!");
			}
		}
	}
}

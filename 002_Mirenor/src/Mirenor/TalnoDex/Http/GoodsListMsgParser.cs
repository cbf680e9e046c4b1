/*
 * Parses a goods response whose "data" is either a single object or an array, keeps the result in
 * GoodsDataList and stores each item through the goods cache.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mirenor.TalnoDex.Http
{
	public class GoodsListMsgParser : HttpResponse
	{
		public bool IsServerData=false;
		public List<GoodsInfo> GoodsDataList=new List<GoodsInfo>();
		const string NEW_QRCODE_IDENTIFIE = "NEW_QRCODE_IDENTIFIE";

		public GoodsListMsgParser (object target, Action<HttpResponse> callback, HttpDataType type)
			: base (target, callback, type)
		{
		}
		public override void Parse ()
		{
			base.Parse ();
			if (String.IsNullOrEmpty (ErrorMsg)) {

				JsonData goodsInfo = JsonFormatData ["data"];
				// A single object is merged into the existing list: it replaces the entry with the
				// same id, or is appended if there is none.
				if (goodsInfo.IsObject == true) {
					GoodsInfo info = JsonUtility.FromJson<GoodsInfo>(goodsInfo.ToJson());

                    bool funded = false;
                    for (int i = 0; i < GoodsDataList.Count; ++i)
                    {
                        if (GoodsDataList[i].id == info.id)
                        {
                            GoodsDataList[i] = info;
                            funded = true;
                            break;
                        }
                    }
                    if (!funded)
                    {
                        GoodsDataList.Add(info);
                    }

                    Singleton<GoodsListMsgCacheParser>.Instance.CacheOnlineGoodsInfoToLocalStorage(info);
				}
				else if (goodsInfo.IsArray == true) {

					// An array replaces the whole list and marks it as server data; data of any
					// other JSON type changes nothing.
					int freeGoodCount = goodsInfo.Count;

					GoodsDataList.Clear ();
					GoodsDataList = new List<GoodsInfo> ();

					for (int i = 0; i < freeGoodCount; ++i) {
						GoodsDataList.Add (JsonUtility.FromJson<GoodsInfo> (goodsInfo [i].ToJson ()));
					}

					IsServerData = true;
                    // Every item is written to disk and to the cache's server map; for example,
                    // three items give three .info files.
                    for (int i = 0; i < freeGoodCount; ++i)
                    {
                        Singleton<GoodsListMsgCacheParser>.Instance.CacheOnlineGoodsInfoToLocalStorage(GoodsDataList[i]);
                    }
				}
			} else {

			}
		}
	}
}

/*
 * Caches goods records per book id in two in-memory maps: one filled from server responses, one
 * loaded lazily from JSON .info files under ProductsInfoCacheFilePath. Lookups check the server
 * map first and fall back to disk. CacheOnlineGoodsInfoToLocalStorage feeds the server map and
 * writes the item's file, which later sessions read through the local map.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;

namespace Mirenor.TalnoDex.Http
{
	public class GoodsListMsgCacheParser : Singleton<GoodsListMsgCacheParser>
	{
        /// <summary>
        /// Book id to goods read from disk; filled on the first lookup for each book and not
        /// refreshed afterwards.
        /// </summary>
        private Dictionary<int, List<GoodsInfo>> localBooksGoodsInfo = new Dictionary<int, List<GoodsInfo>>();
        /// <summary>
        /// Book id to goods received from the server in this session.
        /// </summary>
        private Dictionary<int, List<GoodsInfo>> onlineBooksGoodsInfo = new Dictionary<int, List<GoodsInfo>>();

        public GoodsListMsgCacheParser()
        {
        }

        /// <summary>
        /// Upserts by goods id within the book: a new book gets a one-item list, a known id is
        /// replaced in place, and any other item is appended.
        /// </summary>
        public void AddGoodsInfoToCache(GoodsInfo info)
        {
            List<GoodsInfo> goodsInfos = null;
            onlineBooksGoodsInfo.TryGetValue(info.book_id, out goodsInfos);
            if (goodsInfos == null)
            {
                goodsInfos = new List<GoodsInfo>();
                goodsInfos.Add(info);

                onlineBooksGoodsInfo.Add(info.book_id, goodsInfos);
                return;
            }

            for (int i = 0; i < goodsInfos.Count; ++i)
            {
                if (goodsInfos[i].id == info.id)
                {
                    goodsInfos[i] = info;
                    return;
                }
            }

            goodsInfos.Add(info);
        }

        public GoodsInfo GetGoodsInfo(int bookId, int goodsId)
        {
            List<GoodsInfo> goodsInfos = null;
            if (onlineBooksGoodsInfo.TryGetValue(bookId, out goodsInfos))
            {
                for (int i = 0; i < goodsInfos.Count; ++i)
                {
                    if (goodsInfos[i].id == goodsId)
                    {
                        return goodsInfos[i];
                    }
                }
                return GetLocalGoodsInfo(bookId, goodsId);
            }

            return GetLocalGoodsInfo(bookId, goodsId);
        }

		/// <summary>
		/// Loads all .info files of the book once; if the folder exists but holds no files, the
		/// empty list is not stored, so the folder is scanned again on the next call. If the id is
		/// still not found, it reads the single file named after goodsId and adds it to the list,
		/// and it returns null when neither step finds the item.
		/// </summary>
		private GoodsInfo GetLocalGoodsInfo(int bookId, int goodsId)
        {
            List<GoodsInfo> localGoodInfos = null;
            localBooksGoodsInfo.TryGetValue(bookId, out localGoodInfos);
            string dir = ResPathsDefine.ProductsInfoCacheFilePath + bookId + "/info/";

            if (localGoodInfos == null && Directory.Exists(dir))
            {
                string[] filesPath = Directory.GetFiles(dir, "*.info");
                localGoodInfos = new List<GoodsInfo>();

                if (filesPath.Length > 0)
                {
                    for (int i = 0; i < filesPath.Length; ++i)
                    {
                        string file = File.ReadAllText(filesPath[i]);
                        localGoodInfos.Add(JsonUtility.FromJson<GoodsInfo>(file));
                    }

                    localBooksGoodsInfo.Add(bookId, localGoodInfos);
                }
            }

            dir = dir + goodsId + ".info";

            GoodsInfo gInfo = null;
            if (localGoodInfos != null)
            {
                for (int i = 0; i < localGoodInfos.Count; ++i)
                {
                    if (localGoodInfos[i].id == goodsId)
                    {
                        return localGoodInfos[i];
                    }
                }
            }

            if (File.Exists(dir))
            {
                string jsonInfo = File.ReadAllText(dir);
                gInfo = JsonUtility.FromJson<GoodsInfo>(jsonInfo);
                localGoodInfos.Add(gInfo);

                return gInfo;
            }

            return null;
        }

        /// <summary>
        /// Unlike GetLocalGoodsInfo, this stores the list even when the folder has no files, and it
        /// returns null when the folder is missing.
        /// </summary>
        public List<GoodsInfo> GetLocalBookInfo(int bookId)
        {
            List<GoodsInfo> localGoodInfos = null;
            localBooksGoodsInfo.TryGetValue(bookId, out localGoodInfos);
            if (localGoodInfos != null)
            {
                return localGoodInfos;
            }

            string dir = ResPathsDefine.ProductsInfoCacheFilePath + "/" + bookId + "/info/";
            if (Directory.Exists(dir))
            {
                string[] filesPath = Directory.GetFiles(dir, "*.info");

                localGoodInfos = new List<GoodsInfo>();
                for (int i = 0; i < filesPath.Length; ++i)
                {
                    string file = File.ReadAllText(filesPath[i]);
                    GoodsInfo info = JsonUtility.FromJson<GoodsInfo>(file);
                    localGoodInfos.Add(info);
                }

                localBooksGoodsInfo.Add(bookId, localGoodInfos);
            }

            return localGoodInfos;
        }


        /// <summary>
        /// The item goes to the server map through the singleton, not into localBooksGoodsInfo, so
        /// a book already loaded from disk keeps its older local entry while GetGoodsInfo still
        /// finds the new one first.
        /// </summary>
        public void CacheOnlineGoodsInfoToLocalStorage(GoodsInfo goodsInfo)
        {
            Singleton<GoodsListMsgCacheParser>.Instance.AddGoodsInfoToCache(goodsInfo);
            string dir = ResPathsDefine.ProductsInfoCacheFilePath + "/" + goodsInfo.book_id + "/info/";
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            // There is one file per goods id; the old file is removed before the new JSON is
            // written.
            dir = dir + goodsInfo.id + ".info";
            if (File.Exists(dir))
            {
                File.Delete(dir);
            }

            File.WriteAllText(dir, goodsInfo.ToJson());
        }
    }
}

/*
 * Shows an album icon by trying three sources in turn: the in-memory AlbumIconCache, a file on
 * disk, and then an HTTP download. Each Load call aborts any request still pending from an earlier
 * call and stores the goods info and size that DataRsp will use later. Icons loaded from disk and
 * from the network both go through onExternalLoadSuccess and into the cache. Downloaded bytes are
 * also written to the disk cache, and the pair is recorded in GlobalData.AlumnIconItemCacheMark.
 */
using System.Collections.Generic;
using System.IO;
using FairyGUI;
using Mirenor.TalnoDex.Http;
using UnityEngine;

namespace Mirenor.TalnoDex
{
    public class AlbumIconLoader : GLoader
    {
        private HttpRequest _iconHttpRequest = null;
        private GoodsInfo _goodsInfo;
        private Vector2 _iconSize;

        public void Load(int bookId, int goodsId)
        {
            // Default icon size is 160 by 160.
            Load(bookId, goodsId, new Vector2(160, 160));
        }

        public void Load(int bookId, int goodsId, Vector2 iconSize)
        {
            // Kept in a field because DataRsp needs the URL, book id and goods id after the
            // request returns.
            _goodsInfo = Singleton<GoodsListMsgCacheParser>.Instance.GetGoodsInfo(bookId, goodsId);
            _iconSize = iconSize;
            if (_iconHttpRequest != null)
            {
                _iconHttpRequest.Abort();
                _iconHttpRequest = null;
            }

            NTexture tmp = Singleton<AlbumIconCache>.Instance.GetAlbumIconFromCache(bookId,
                goodsId);
            if (tmp != null)
            {
                this.onExternalLoadSuccess(tmp);
            }
            else
            {
                string path = Utils.GetStoryIconPath(bookId, goodsId);
                bool pathExists = File.Exists(path);
                if (pathExists)
                {
                    byte[] pngData = File.ReadAllBytes(path);
                    // The size here is only the starting size: LoadImage replaces the texture's
                    // size and contents with those of the decoded image.
                    Texture2D tex = new Texture2D((int) iconSize.x, (int) iconSize.y);
                    tex.LoadImage(pngData);
                    NTexture texture = new NTexture(tex);
                    this.onExternalLoadSuccess(texture);
                    Singleton<AlbumIconCache>.Instance.AddAlbumIconToCache(bookId, goodsId, texture);
                }
                else
                {
                    // The goods info's icon field is used as the download URL, and the response
                    // arrives in DataRsp as raw bytes.
                    _iconHttpRequest = new HttpRequest(_goodsInfo.icon, 
                        new HttpResponse(this, DataRsp, HttpDataType.Bytes), HttpPriority.Normal);
                    _iconHttpRequest.AddUserInfoArguments();
                    _iconHttpRequest.SendRequest();
                }
            }
        }

        private void DataRsp(HttpResponse response)
        {
            // A null response, a timeout or an error message ends the handler here, leaving the
            // loader's current image as it is.
            if (response == null)
            {
                return;
            }

            if (response.IsTimeOut)
            {
                return;
            }

            if (!string.IsNullOrEmpty(response.ErrorMsg))
            {
                return;
            }

            // Clearing the handle means the next Load has no finished request to abort.
            _iconHttpRequest = null;

            Texture2D tex = new Texture2D((int)_iconSize.x, (int)_iconSize.y);
            tex.LoadImage(response.BytesData);

            NTexture texture = new NTexture(tex);
            this.onExternalLoadSuccess(texture);

            // The cache key comes from _goodsInfo, which was set by the most recent Load call.
            Singleton<AlbumIconCache>.Instance.AddAlbumIconToCache(_goodsInfo.book_id, _goodsInfo.id, texture);

            // For book 7 and goods 12 this builds ProductsInfoCacheFilePath + "/7/icon/", and the
            // file is written as "12.icon".
            string path = ResPathsDefine.ProductsInfoCacheFilePath + "/" + _goodsInfo.book_id + "/icon/";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            path = path + _goodsInfo.id + ".icon";
            File.WriteAllBytes(path, response.BytesData);

            KeyValuePair<int, int> mark = new KeyValuePair<int, int>(_goodsInfo.book_id, _goodsInfo.id);
            // Removing the pair first stops Add from running into a key that is already there.
            GlobalData.AlumnIconItemCacheMark.Remove(mark);
            GlobalData.AlumnIconItemCacheMark.Add(mark, true);
        }
    }
}

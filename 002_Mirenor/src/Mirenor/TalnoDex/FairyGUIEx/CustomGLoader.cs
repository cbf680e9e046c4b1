/*
 * Extends the FairyGUI loader so that loadType decides where an image comes from: the base loader,
 * an asset bundle loaded synchronously or asynchronously, a network singleton, a local file read
 * through WWW, or a direct HTTP download. StartLoadImage, SendRequest and GetNetworkImageCallback
 * form a retry loop for HTTP images and report the result through the stored callback.
 * LoadAlbumIcon looks in a memory cache, then in a disk file, then downloads, and AlbumIconDataRsp
 * fills both caches. The _isFree flag is set by StopRequest and Dispose and cleared by
 * StartLoadImage and LoadExternal. While it is set, late HTTP and client image callbacks clear the
 * content instead of showing it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using DG.Tweening;
using FairyGUI;
using Mirenor.TalnoDex.Http;
using SimpleDiskUtils;

using UnityEngine;
namespace Mirenor.TalnoDex.FairyGUIEx
{

    public class CustomGLoader : GLoader
    {
        private HttpRequest _request;
        /// <summary>
        /// True after StopRequest or Dispose, so a response that arrives after release clears the
        /// content instead of showing a texture.
        /// </summary>
        private bool _isFree;
        private Action<bool> _callback;
        private string _imageUrl;
        /// <summary>
        /// Counts HTTP sends for the current URL; StartLoadImage resets it and the timeout check
        /// uses it to cap retries.
        /// </summary>
        private int _requestNum;
        /// <summary>
        /// Kept apart from _request, so Abort cancels only the album icon download.
        /// </summary>
        private HttpRequest _iconHttpRequest;
        private GoodsInfo _goodsInfo;
        /// <summary>
        /// Kept so the asynchronous icon response builds its texture with the size given to
        /// LoadAlbumIcon.
        /// </summary>
        private Vector2 _iconSize;

        public CustomGLoader()
            : base()
        {
        }
        /// <summary>
        /// Chooses the branch taken in LoadExternal, and whether ClearTextureRes disposes the
        /// texture at once.
        /// </summary>
        public GLoaderType loadType { get; set; }

        /// <summary>
        /// Only the asset bundle async, client image and HTTP paths call this callback; the ABSync,
        /// LocalBytes and album icon paths never do.
        /// </summary>
        public void SetLoadCallback(Action<bool> callback)
        {
            _callback = callback;
        }



        /// <summary>
        /// Resetting the count gives each new URL the full three attempts, and clearing _isFree
        /// lets its response be shown.
        /// </summary>
        public void StartLoadImage(string url, Action<bool> callback)
        {
            _requestNum = 0;
            _imageUrl = url;
            _callback = callback;
            _isFree = false;
            SendRequest();
        }


        private void SendRequest()
        {
            // Any earlier request is aborted so that _request only ever holds the latest one.
            if (_request != null)
            {
                _request.Abort();
            }

            // 15000 is passed as the request timeout, and a timed-out response goes to the retry
            // check in GetNetworkImageCallback.
            _request = new HttpRequest(_imageUrl, new HttpResponse(this, GetNetworkImageCallback, HttpDataType.Bytes), 15000, HttpPriority.Normal);
            UnityEngine.Debug.Log("-----------start url ---------------------");
            _request.AddUserInfoArguments();
            _request.SendRequest();
            // The count rises after each send, so it is 1 while the first response is pending.
            _requestNum++;
        }

        private void GetNetworkImageCallback(HttpResponse response)
        {
            if (_isFree)
            {
                ClearContent();
                return;
            }

            // At most three requests are sent in all, since _requestNum counts sends from zero.
            // After the third timeout the load is reported as failed.
            if (response.IsTimeOut && _requestNum < 3)
            {
                UnityEngine.Debug.Log("网络超时－－－－－－－－－");
                SendRequest();
                return;
            }

            // A timeout on the third send, or any error message, reports failure through
            // onExternalLoadFailed and callback(false).
            if (response.IsTimeOut || !string.IsNullOrEmpty(response.ErrorMsg))
            {
                UnityEngine.Debug.Log(response.ErrorMsg);
                onExternalLoadFailed();
                if (_callback != null)
                {
                    _callback(false);
                }
                return;
            }

            UnityEngine.Debug.Log("网络请求成功－－－－－－－－－");
            UnityEngine.Debug.Log(response.ErrorMsg);

            // The 1x1 size is only a starting point; LoadImage resizes the texture to the decoded
            // image.
            Texture2D texture = new Texture2D(1, 1);
            texture.LoadImage(response.BytesData);

            // A null movieClip is taken as already released: the texture is not applied and the
            // callback is not called.
            if (this.movieClip != null)
            {
                this.onExternalLoadSuccess(new NTexture(texture));
                if (_callback != null)
                {
                    _callback(true);
                }
            }
            else
            {
                UnityEngine.Debug.Log("已经被释放！");
            }
        }

        /// <summary>
        /// _isFree is set first so any response still delivered is dropped; the callback is cleared
        /// only when a request existed.
        /// </summary>
        public void StopRequest()
        {
            _isFree = true;
            if (_request != null)
            {
                UnityEngine.Debug.Log("-----------free url ---------------------");

                _request.Abort();
                _request = null;
                _callback = null;
            }

            ClearTextureRes();
        }


        /// <summary>
        /// Zeroes refCount and detaches the texture; only textures from the client image and
        /// LocalBytes paths are disposed at once, while the others are just detached.
        /// </summary>
        void ClearTextureRes()
        {
            if (image.texture != null)
            {
                image.texture.refCount = 0;
                if (loadType == GLoaderType.WWWLoadClientImage || loadType == GLoaderType.LocalBytes)
                {
                    // 立即释放
                    image.texture.Dispose(true);
                }
                image.texture = null;
            }
        }

        public string abName { get; set; }

        /// <summary>
        /// Clearing _isFree lets this load's callbacks take effect; a loadType not listed below
        /// loads nothing.
        /// </summary>
        protected override void LoadExternal()
        {
            _isFree = false;

            if (loadType == GLoaderType.Fairygui || loadType == GLoaderType.Resources)
            {
                base.LoadExternal();
            }
            else if (loadType == GLoaderType.ABSync)
            {
                // Without abName the branch logs and returns, with no failure event and no
                // callback.
                if (string.IsNullOrEmpty(abName))
                {
                    UnityEngine.Debug.Log(">>>> Please define assetbundle name: abName!");
                    return;
                }

                // url is used as the asset name inside bundle abName.
                Texture texture = GameUtils.LoadAsset<Texture>(abName, url);
                onExternalLoadSuccess(new NTexture(texture));
            }
            else if (loadType == GLoaderType.ABAsync)
            {
                if (string.IsNullOrEmpty(abName))
                {
                    UnityEngine.Debug.Log(">>>> Please define assetbundle name: abName!");
                    return;
                }

                GameUtils.LoadAssetAsync<Texture>(abName, url, (ok, texture) =>
                {
                    if (ok)
                    {
                        onExternalLoadSuccess(new NTexture(texture));
                        if (_callback != null)
                        {
                            _callback(true);
                        }
                    }
                    else
                    {
                        UnityEngine.Debug.LogErrorFormat(">>>> CustomGLoader load failed, url: {0}", url);
                        onExternalLoadFailed();

                        if (_callback != null)
                        {
                            _callback(false);
                        }
                    }
                });
            }
            else if (loadType == GLoaderType.WWWLoadClientImage)
            {
                SingletonComponent<NetWorkOperation>.Instance.LoadClientImage(url, new Action<NetWorkOperation.eOperation, Texture2D>((result, texture) =>
                {
                    // A result that arrives after StopRequest or Dispose clears the content
                    // instead of showing the texture.
                    if (_isFree)
                    {
                        ClearContent();
                        return;
                    }

                    if (result == NetWorkOperation.eOperation.ERROR)
                    {
                        onExternalLoadFailed();
                        if (_callback != null)
                        {
                            _callback(false);
                        }
                    }
                    else
                    {
                        onExternalLoadSuccess(new NTexture(texture));
                        if (_callback != null)
                        {
                            _callback(true);
                        }
                    }
                }));
            }
            else if (loadType == GLoaderType.LocalBytes)
            {
                // 不使用资源管理器，直接使用 www 加载本地图片！url 必须为本地地址，如：file://
                SingletonComponent<CoroutineHelper>.Instance.StartCoroutine(LoadLocalBytes());
            }
        }

        /// <summary>
        /// Runs on the CoroutineHelper singleton; on error it only logs, with no
        /// onExternalLoadFailed and no callback.
        /// </summary>
        IEnumerator LoadLocalBytes()
        {
            using (WWW www = new WWW(url))
            {
                yield return www;
                if (string.IsNullOrEmpty(www.error))
                {
                    onExternalLoadSuccess(new NTexture(www.texture));
                }
                else
                {
                    UnityEngine.Debug.LogError("CustomGLoader LocalBytes failed " + www.error);
                }
            }
        }

        /// <summary>
        /// Only lowers the reference count; ClearTextureRes does the actual release for the types
        /// it disposes.
        /// </summary>
        protected override void FreeExternal(NTexture texture)
        {
            texture.refCount--;
        }

        /// <summary>
        /// A null texture is ignored and the current content stays.
        /// </summary>
        public void SetTexture2D(Texture2D texture)
        {
            if (texture != null)
                this.onExternalLoadSuccess(new NTexture(texture));
        }

        /// <summary>
        /// _isFree is set before base.Dispose so pending network callbacks are dropped, and the
        /// texture is detached first.
        /// </summary>
        public override void Dispose()
        {
            _isFree = true;

            ClearTextureRes();

            base.Dispose();
        }


        /// <summary>
        /// 加载专辑内容页的icon
        /// </summary>
        public void LoadAlbumIcon(int bookId, int goodsId)
        {
            // Uses a 160x160 icon size by default.
            LoadAlbumIcon(bookId, goodsId, new Vector2(160, 160));
        }

        /// <summary>
        /// 加载专辑内容页的icon
        /// </summary>
        public void LoadAlbumIcon(int bookId, int goodsId, Vector2 iconSize)
        {
            // Cancels any earlier icon download so its response cannot replace this icon.
            Abort();
            _goodsInfo = Singleton<GoodsListMsgCacheParser>.Instance.GetGoodsInfo(bookId, goodsId);
            if (_goodsInfo == null)
            {
                // For unknown goods it returns and leaves the shown texture unchanged.
                return;
            }
            _iconSize = iconSize;
            //1.如果已经存在内存中
            NTexture tex = Singleton<AlbumIconCache>.Instance.GetAlbumIconFromCache(bookId, goodsId);

            if (tex != null)
            {
                this.onExternalLoadSuccess(tex);
            }
            else
            {
                //2,读取本地文件
                string filePath = Utils.GetStoryIconPath(bookId, goodsId);
                bool isExist = File.Exists(filePath);
                if (isExist)
                {
                    byte[] bytes = File.ReadAllBytes(filePath);
                    // iconSize only sets the starting size, since LoadImage replaces it with the
                    // decoded size.
                    Texture2D tx = new Texture2D((int)iconSize.x, (int)iconSize.y);
                    tx.LoadImage(bytes);

                    NTexture nTx = new NTexture(tx);
                    this.onExternalLoadSuccess(nTx);

                    // Cached after display, so the next call for the same book and goods pair is
                    // served from memory.
                    Singleton<AlbumIconCache>.Instance.AddAlbumIconToCache(bookId, goodsId, nTx);
                }
                else
                {
                    //3.重新下载
                    _iconHttpRequest = new HttpRequest(_goodsInfo.icon, new HttpResponse(this, AlbumIconDataRsp, HttpDataType.Bytes), HttpPriority.Normal);
                    _iconHttpRequest.AddUserInfoArguments();
                    _iconHttpRequest.SendRequest();
                }
            }
        }

        /// <summary>
        /// Timeouts, errors and a null Target end without a retry and leave _iconHttpRequest set;
        /// otherwise the icon is decoded, shown, cached in memory, written to disk and marked in
        /// GlobalData.
        /// </summary>
        private void AlbumIconDataRsp(HttpResponse response)
        {
            if (response.IsTimeOut)
            {
                return;
            }

            if (!string.IsNullOrEmpty(response.ErrorMsg))
            {
                return;
            }

            if (response.Target == null)
            {
                return;
            }

            Texture2D texture = new Texture2D((int)_iconSize.x, (int)_iconSize.y);
            texture.LoadImage(response.BytesData);

            NTexture nTexture = new NTexture(texture);

            if (response.Target != null)
            {
                onExternalLoadSuccess(nTexture);
            }

            Singleton<AlbumIconCache>.Instance.AddAlbumIconToCache(_goodsInfo.book_id, _goodsInfo.id, nTexture);

            // For example, book 12 and goods 34 give ProductsInfoCacheFilePath/12/icon/34.icon
            // once the file name is appended.
            string storyIconDirectoryPath = ResPathsDefine.ProductsInfoCacheFilePath + "/" + _goodsInfo.book_id + "/icon/";
            if (!Directory.Exists(storyIconDirectoryPath))
            {
                Directory.CreateDirectory(storyIconDirectoryPath);
            }
            storyIconDirectoryPath = storyIconDirectoryPath + _goodsInfo.id + ".icon";

            // The file is written only when CheckAvailableSpace returns more than 5; otherwise the
            // icon lives only in the memory cache.
            int space = DiskUtils.CheckAvailableSpace(true);
            if (space > 5)
            {
                File.WriteAllBytes(storyIconDirectoryPath, response.BytesData);
            }

            KeyValuePair<int, int> album = new KeyValuePair<int, int>(_goodsInfo.book_id, _goodsInfo.id);
            // Removing the key before adding it again replaces an existing mark for this pair
            // instead of adding a second one.
            GlobalData.AlumnIconItemCacheMark.Remove(album);

            GlobalData.AlumnIconItemCacheMark.Add(album, true);
            // Cleared so that a later Abort does nothing for a request that has already finished.
            _iconHttpRequest = null;
        }

        /// <summary>
        /// Cancels only the album icon request; the StartLoadImage request is stopped by
        /// StopRequest.
        /// </summary>
        public void Abort()
        {
            if (_iconHttpRequest != null)
            {
                UnityEngine.Debug.Log("Abort LoadImage " + _iconHttpRequest.MsgId);
                _iconHttpRequest.Abort();
                _iconHttpRequest = null;
            }
        }
    }
}

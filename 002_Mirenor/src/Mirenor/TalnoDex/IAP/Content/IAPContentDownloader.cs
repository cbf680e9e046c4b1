/*
 * Downloads purchased music files to local storage in two steps: a server request for the file's
 * source URI, then a signed HTTP download into a per-book folder. DownLoadMusicFile checks free
 * space and sends the URI request, recording the id in preDownloadPool. CreateProductSourceFileRsp
 * builds the signed URI, moves the id into downloadPool and sets a PlayerPrefs "in progress" flag.
 * Update polls the pooled downloaders each frame and reports results through GlobalEvent.
 * IsDownloaded uses that flag to treat an interrupted file as missing and delete it.
 */
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;
using SimpleDiskUtils;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.Http;
using Mirenor.Passport;

namespace Mirenor.TalnoDex.IAP.Content
{
    public class IAPContentDownloader : SingletonComponent<IAPContentDownloader>
    {
        /// <summary>
        /// Timeout passed to every HttpDataDownLoader, 20000.
        /// </summary>
        const int timeout = 20 * 1000;
        const string appId = "YOUR_APP_ID";
        const string appKey = "YOUR_APP_KEY";

        /// <summary>
        /// Downloads that have started, keyed by book and goods id, and held until Update sees them
        /// finish.
        /// </summary>
        private Dictionary<ContentFileId, HttpDataDownLoader> downloadPool = new Dictionary<ContentFileId, HttpDataDownLoader>();
        /// <summary>
        /// Ids whose source-URI request has been sent but not answered; they are removed when the
        /// response arrives, whether it succeeded or failed.
        /// </summary>
        private List<ContentFileId> preDownloadPool = new List<ContentFileId>();

        /// <summary>
        /// Entry point for a download; on low space it dispatches the same IAPType_DownloadFailed
        /// event as a failed download, with { bookId, goodsId } as payload.
        /// </summary>
        public void DownLoadMusicFile(int bookId, int goodsId)
        {
            int availableSize = DiskUtils.CheckAvailableSpace(true);
            Debug.Log("AvailableSpace " + availableSize);
            // Any reported value below 100 aborts before any request is made.
            if (availableSize < 100)
            {
                int[] inParam = { bookId, goodsId };
                GlobalEvent.Instance.Dispatch(Event_Id.IAPType_DownloadFailed, inParam);
                FairyGUIUtils.ShowToast(LocalLanguage.NOT_ENOUGHT_SPACE);
                return;
            }

            // Only active downloads are checked here, so a second call while the URI request is
            // still pending sends another request; CreateProductSourceFileRsp then skips the
            // duplicate with its own ContainsKey check.
            if (IsInDownloadPool(bookId, goodsId))
            {
                Debug.Log("exist downlader " + goodsId);
                return;
            }

            FileUriMsgParser rspParser = new FileUriMsgParser(this, CreateProductSourceFileRsp, HttpDataType.Text);
            rspParser.GoodsId = goodsId;
            rspParser.BookId = bookId;

            preDownloadPool.Add(new ContentFileId(bookId, goodsId));

            HttpRequest reqProductSource = new HttpRequest(NetWorkAddress.Instance.GetResourcesLinksUri(), rspParser, HttpPriority.Normal);
            reqProductSource.AddField("goods_id", goodsId);
            reqProductSource.AddField("channel", IAPNetWorkDispatcher.GetChannel());
            reqProductSource.AddUserInfoArguments();
            reqProductSource.SendRequest();
        }

        /// <summary>
        /// True only once CreateProductSourceFileRsp has created the downloader and until Update
        /// removes it after completion.
        /// </summary>
        public bool IsInDownloadPool(int bookId, int goodsId)
        {
            HttpDataDownLoader downloader = null;
            downloadPool.TryGetValue(new ContentFileId(bookId, goodsId), out downloader);

            return null != downloader;
        }

        public bool IsInPreDownloadPool(int bookId, int goodsId)
        {
            for (int i = 0; i < preDownloadPool.Count; i++)
            {
                ContentFileId fileId = preDownloadPool[i];
                if (fileId.BookId == bookId && fileId.GoodsId == goodsId)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The flag read here is set to 1 just before a download starts and deleted when it ends
        /// without ErrorMsg, so a 1 without an active downloader means an earlier download never
        /// finished.
        /// </summary>
        public bool IsDownloaded(int bookId, int goodsId)
        {
            if (IsInDownloadPool(bookId, goodsId))
            {
                return false;
            }

            int tempFlag = PlayerPrefs.GetInt(PlayerPrefsKeys.GetMusicFileKey(bookId, goodsId), 0);
            string destPath = GetDownFilePath(bookId, goodsId);

            bool isExistFile = File.Exists(destPath);
            // The partial file is deleted so that a later download starts from nothing, and the
            // content is reported as not downloaded.
            if (tempFlag == 1)
            {
                if (isExistFile)
                {
                    File.Delete(destPath);
                }
                return false;
            }

            return isExistFile;
        }

        /// <summary>
        /// Response handler for the source-URI request; on success it starts the real download,
        /// otherwise it reports failure and shows the server message.
        /// </summary>
        private void CreateProductSourceFileRsp(HttpResponse response)
        {
            FileUriMsgParser parser = response as FileUriMsgParser;
            if (null != parser && string.IsNullOrEmpty(parser.ErrorMsg))
            {
                ContentFileId fileId = new ContentFileId(parser.BookId, parser.GoodsId);

                if (downloadPool.ContainsKey(fileId))
                {
                    Debug.Log("exist task! " + fileId.BookId + " -- " + fileId.GoodsId);
                    return;
                }

                // Signed query string; for source S, time T and user U it reads
                // "app_id=<appId>&source=S&time=T&user_id=U".
                string baseParamsString = "app_id=" + appId + "&source=" + parser.Source + "&time=" + parser.Time
                    + "&user_id=" + PassportDataMgr.Instance.Data.UId;

                string signString = string.Empty;
                using (MD5 md5Hash = MD5.Create())
                {
                    // The sign is the MD5 hash of the query string with appKey appended; the key
                    // itself is not sent.
                    signString = PassportUtils.GetMd5Hash(md5Hash, baseParamsString + appKey);
                }

                if (string.IsNullOrEmpty(signString))
                {
                    Debug.LogError("Create hash failed!");
                    return;
                }

                // Marks the file as in progress before the downloader exists, so that an
                // interruption from here on leaves the flag for IsDownloaded to find.
                string temFlagKey = PlayerPrefsKeys.GetMusicFileKey(parser.BookId, parser.GoodsId);
                PlayerPrefs.SetInt(temFlagKey, 1);

                string requestUri = parser.BaseUri + "?" + baseParamsString + "&sign=" + signString;

                Debug.Log("requestUri: " + requestUri);

                // Builds the same path that GetDownFilePath returns; book 3, goods 17 gives
                // MusicDownFilePath + "/3/17.mp3".
                string dirPath = ResPathsDefine.MusicDownFilePath + "/" + parser.BookId + "/";
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }
                string destPath = dirPath + parser.GoodsId + ".mp3";
                HttpDataDownLoader downloader = new HttpDataDownLoader(requestUri, timeout, true, destPath);
                downloadPool.Add(fileId, downloader);

                // Removing with a new ContentFileId instance relies on ContentFileId equality by
                // value, as the dictionary lookups do.
                preDownloadPool.Remove(new ContentFileId(parser.BookId, parser.GoodsId));
            }
            else
            {
                preDownloadPool.Remove(new ContentFileId(parser.BookId, parser.GoodsId));
                int[] inParam = { parser.BookId, parser.GoodsId };
                GlobalEvent.Instance.Dispatch(Event_Id.IAPType_DownloadFailed, inParam);
                FairyGUIUtils.ShowConfirmTipsPanel(parser.ErrorMsg);
            }
        }

        public string GetDownFilePath(int bookId, int goodsId)
        {
            return ResPathsDefine.MusicDownFilePath + "/" + bookId + "/" + goodsId + ".mp3";
        }


	    /// <summary>
	    /// Each frame, finished downloaders are reported and then removed; the keys are copied
	    /// first so the dictionary is not changed while it is read.
	    /// </summary>
	    void Update ()
        {
	        if (downloadPool.Keys.Count > 0)
            {
                List<ContentFileId> completedDownloader = new List<ContentFileId>();
                List<ContentFileId> tempIdList = new List<ContentFileId>(downloadPool.Keys);
                for (int i = 0; i < tempIdList.Count; i++)
                {
                    ContentFileId fileId = tempIdList[i];
                    HttpDataDownLoader downloader = downloadPool[fileId];
                    if (downloader.IsDone)
                    {
                        // Completion events fire while the entry is still in downloadPool, so
                        // IsDownloaded called from a handler returns false and GetDownloadProgress
                        // still returns the downloader's progress.
                        DownLoadCompleted(fileId, downloader);
                        completedDownloader.Add(fileId);
                    }
                }

                for (int i = 0; i < completedDownloader.Count; i++)
                {
                    downloadPool.Remove(completedDownloader[i]);
                }
            }
        }

        /// <summary>
        /// Reports one finished download; the in-progress flag is cleared only when ErrorMsg is
        /// empty, so after an error IsDownloaded will delete whatever file was written.
        /// </summary>
        private void DownLoadCompleted(ContentFileId fileId, HttpDataDownLoader downloader)
        {
            int[] inParam = { fileId.BookId, fileId.GoodsId };
            if (string.IsNullOrEmpty(downloader.ErrorMsg))
            {
                PlayerPrefs.DeleteKey(PlayerPrefsKeys.GetMusicFileKey(fileId.BookId, fileId.GoodsId));
                if (downloader.Success)
                {
                    GlobalEvent.Instance.Dispatch(Event_Id.IAPType_DownloadSuccess, inParam);
                }
                else
                {
                    // A failure without ErrorMsg shows a timeout message or a generic one,
                    // depending on IsTimeOut.
                    if (downloader.IsTimeOut)
                    {
                        FairyGUIUtils.ShowToast(LocalLanguage.NETWORK_TIME_OUT);
                    }
                    else
                    {
                        FairyGUIUtils.ShowToast(LocalLanguage.DOWNLOAD_FAILED);
                    }

                    GlobalEvent.Instance.Dispatch(Event_Id.IAPType_DownloadFailed, inParam);
                }
            }
            else
            {
                FairyGUIUtils.ShowToast(LocalLanguage.DOWNLOAD_FAILED);
                GlobalEvent.Instance.Dispatch(Event_Id.IAPType_DownloadFailed, inParam);
            }
        }

        /// <summary>
        /// Returns -1 for any id without an active downloader, including ids still waiting for
        /// their source URI.
        /// </summary>
        public float GetDownloadProgress(int bookId, int goodsId)
        {
            HttpDataDownLoader downloader = null;
            downloadPool.TryGetValue(new ContentFileId(bookId, goodsId), out downloader);

            return null != downloader ? downloader.Progress : -1;
        }

        /// <summary>
        /// Creates the config, download and product-cache root folders if they are missing;
        /// per-book subfolders are created later, when each download starts.
        /// </summary>
        public void CreateMusicDataPath()
        {
            if (!Directory.Exists(ResPathsDefine.MusicConfigFilePath))
            {
                Directory.CreateDirectory(ResPathsDefine.MusicConfigFilePath);
            }

            if (!Directory.Exists(ResPathsDefine.MusicDownFilePath))
            {
                Directory.CreateDirectory(ResPathsDefine.MusicDownFilePath);
            }

            if (!Directory.Exists(ResPathsDefine.ProductsInfoCacheFilePath))
            {
                Directory.CreateDirectory(ResPathsDefine.ProductsInfoCacheFilePath);
            }
        }
    }
}

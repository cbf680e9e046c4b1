/*
 * Keeps a set of downloaded AR page ids for picture books, saves it as a JSON list of ids, and
 * gives each book one BookDownloader on its own persistent GameObject. The set is filled from the
 * file in Awake, so queries made before Awake see no pages. CheckDownload runs once per session
 * and starts a check for every published book with a positive VisibleSlot. BookDownloadUI drives
 * the download button, delete button and progress widgets for the current book. Its progress,
 * finish and fail handlers ignore events from other books.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Mirenor.TalnoDex {
    /// <summary>
    /// 绘本下载管理器
    /// 下载绘本ASB以及绘本里面的音频文件
    /// </summary>
    public class BookDownloadManager : SingletonComponent<BookDownloadManager> {
        /// <summary>
        /// Set on the first CheckDownload call and never cleared, so later calls return at once.
        /// </summary>
        private bool _isDownloadChecked;
        [Serializable]
        public class BooksSaveInfo {
            /// <summary>
            /// Public List field so JsonUtility can serialize it; Save and Load use it as the file
            /// format.
            /// </summary>
            public List<int> downloadPages;
        }

        /// <summary>
        /// Used as a set of page ids: every stored value is true and only the keys are read or
        /// saved.
        /// </summary>
        Dictionary<int, bool> _downloadPages = new Dictionary<int, bool>();

        /// <summary>
        /// Keyed by BookId; CreatDownlorder replaces any existing entry for the same id.
        /// </summary>
        Dictionary<int, BookDownloader> _downloaders = new Dictionary<int, BookDownloader>();

        void Awake() {
            Load();
        }

        public void DeleteV210BooksPatch()
        {
            Debug.Log("DeleteV210BooksPatch");
            // Deletes the books with ids 0 and 1, both inclusive.
            for (int biid = 0; biid <= 1; biid++)
            {
                DeleteBook(biid);
            }
        }
        /// <summary>
        /// True only if every ArPages id is in the set; a book whose ArPages is empty counts as
        /// downloaded.
        /// </summary>
        public bool IsBookDownloaded(int bookId) {
            var book = HssdManager.Instance.getBookSDByBookId (bookId);
            foreach (var page in book.ArPages) {
                if (!_downloadPages.ContainsKey (page)) {
                    return false;
                }
            }
            return true;
        }

        public void DeleteBook(int bookId) {
            // Order: notify the trackable handler, delete the assets through the book's downloader
            // (created if none exists), then drop the ids and save once.
            Debug.Log("DeleteBook " + bookId);
            TrackableEventHandler.OnBookDelete(bookId);
            var book = getDownLoader(bookId);
            book.DeleteBookAsset();
            var book_sd = HssdManager.Instance.getBookSDByBookId(bookId);
            // The roles' bundles went with the book's folder too.
            foreach (var page in book_sd.ArPages.Concat(book_sd.Roles)) {
                if (_downloadPages.ContainsKey(page)) {
                    _downloadPages.Remove(page);
                }
            }
            Save();
        }
        public void SetBookDownloaded(int bookId) {
            // Saves only when at least one new page id was added, so repeated calls do not rewrite
            // the file.
            bool isDirty = false;
            var book = HssdManager.Instance.getBookSDByBookId(bookId);
            foreach (var page in book.ArPages) {
                if (!_downloadPages.ContainsKey(page)) {
                    _downloadPages[page] = true;
                    isDirty = true;
                }
            }
            if (isDirty) {
                Save();
            }
        }

        public bool IsPageDownloaded(int pageEntryId) {
            return _downloadPages.ContainsKey(pageEntryId);
        }

        public void SetPageDownloaded(int pageEntryId) {
            // Writes the file only for an id not seen before.
            if (!_downloadPages.ContainsKey(pageEntryId)) {
                _downloadPages[pageEntryId] = true;
                Save();
            }
        }

        public string GetAssetBundlePath(string bookBundleName, string assetBundleName) {
            // With local assets the bundle name is used as is; otherwise, for example, "abc" and
            // "page1" give "books/abc/page1".
            if (GlobalData.LoadLocalAssets) {
                return assetBundleName;
            } else {
                return string.Format("books/{0}/{1}", bookBundleName, assetBundleName);
            }
        }

        public void TryCheckDownload()
        {
            // With cached passport data the check runs now. Otherwise it waits for the next login
            // change. The listener is never removed, but the _isDownloadChecked guard turns later
            // login changes into no-ops.
            if (Mirenor.Passport.PassportDataMgr.Instance.Cached)
            {
                CheckDownload();
            }
            else
            {
                GlobalEvent.Instance.AddListener(GlobalEventId.LOGIN_CHANGED, (obj) =>
                {
                    CheckDownload();
                }, EPriority.Low);
            }
        }
        /// <summary>
        /// 检查绘本下载
        /// </summary>
        public void CheckDownload()
        {
            if (_isDownloadChecked)
            {
                return;
            }
            // The flag is set before any work, so re-entrant calls return.
            _isDownloadChecked = true;
            // Unity's Caching.CleanCache clears the application's cached asset bundle content; the
            // returned bool is only logged.
            var cleaned = Caching.CleanCache();
            Debug.Log("Caching.CleanCache() " + cleaned);
            foreach (var kv in HssdManager.Instance.Data.Books){
				var book = kv.Value;
                if (book.IsPublished && book.VisibleSlot > 0)
                {
                    var downloader = CreatDownlorder(book);
                    // The result of each check is ignored here.
                    downloader.CheckDownload((bool success) => {
                    });
                }
            }            
        }

        public BookDownloader CreatDownlorder(Mirenor.TalnoDex.Hssd.BookSD bookSD)
        {
            GameObject go = new GameObject();
            DontDestroyOnLoad(go);
            // The object gets the downloader's full type name plus the bundle name, which makes it
            // easy to spot in the hierarchy.
            go.name = string.Format("{0}_{1}", typeof(BookDownloader).ToString(), bookSD.BundleName);
            BookDownloader downloader = go.AddComponent<BookDownloader>();
            downloader.BookData = bookSD;
            _downloaders[bookSD.BookId] = downloader;
            return downloader;
        }

        public void RemoveDownloader(int bookId)
        {
            // Only the dictionary entry is removed; the GameObject is not touched here.
            if (_downloaders.ContainsKey(bookId))
            {
                _downloaders.Remove(bookId);
            }
        }

        /// <summary>
        /// Returns the registered downloader, or creates and registers one from the book data.
        /// </summary>
        public BookDownloader getDownLoader(int bookId)
        {
            BookDownloader loader = null;
            _downloaders.TryGetValue(bookId, out loader);
            if(loader == null)
            {
                var book = HssdManager.Instance.getBookSDByBookId(bookId);
                loader =  CreatDownlorder(book);
            }
            return loader;
        }
        /// <summary>
        /// Deletes any old file, then writes the full set as a list. The list follows the
        /// dictionary's enumeration order.
        /// </summary>
        private void Save() {
            if (File.Exists(ResPathsDefine.BooksInfoFile)) {
                File.Delete(ResPathsDefine.BooksInfoFile);
            }
            var state = new BooksSaveInfo ();
            state.downloadPages = new List<int> ();
            foreach (var kv in _downloadPages) {
                state.downloadPages.Add(kv.Key);
            }
            File.WriteAllText (ResPathsDefine.BooksInfoFile, JsonUtility.ToJson (state));
        }

        private void Load() {
            // With no file the set keeps whatever it held, which is empty at startup.
            if (File.Exists (ResPathsDefine.BooksInfoFile)) {
                var data = File.ReadAllText (ResPathsDefine.BooksInfoFile);
                var state = JsonUtility.FromJson<BooksSaveInfo> (data);
                _downloadPages.Clear ();
                foreach (var pageId in state.downloadPages) {
                    _downloadPages [pageId] = true;
                }
            }
        }
    }

    /// <summary>
    /// 下载状态
    /// </summary>
    public class BookDownloadUI {
        
        /// <summary>
        /// Needs at least one of progressImage or progressText to be non-null, because _progressCom
        /// is read without a null check.
        /// </summary>
        FairyGUI.GButton _downloadBtn; //下载按钮
        FairyGUI.GButton _deleteBtn; //删除按钮
        FairyGUI.GImage _progressImage; //进度条
        FairyGUI.GTextField _progressText; //进度文本
        FairyGUI.GComponent _progressCom; //进度父类容器

        int bookId;
        Hssd.BookSD bookCfg;
        BookDownloader downloader;
        /// <summary>
        /// Set while the delete panel is open and cleared when deletion is confirmed. While set,
        /// CheckDownload does not start a new network check.
        /// </summary>
        bool confirmToDownloadPanelOpened;
        /// <summary>
        /// True while an asynchronous downloader check is in flight; the download click shows a
        /// wait toast instead.
        /// </summary>
        bool isCheckingDownlad;

        public BookDownloadUI(FairyGUI.GButton downloadButton, FairyGUI.GButton deleteButton, FairyGUI.GImage progressImage, FairyGUI.GTextField progressText) {
            _downloadBtn = downloadButton;
            _deleteBtn = deleteButton;
            _progressImage = progressImage;
            _progressText = progressText;

            if (_progressImage != null) {
                _progressCom = _progressImage.parent;
            } else if (_progressText != null) {
                _progressCom = _progressText.parent;
            }

            // The UI is bound to whatever book is current when it is constructed.
            bookId = BookManager.Instance.CurBookID;
            bookCfg = HssdManager.Instance.getBookSDByBookId(bookId);
            downloader = BookDownloadManager.Instance.getDownLoader(bookId);
            var isDownloaded = BookDownloadManager.Instance.IsBookDownloaded(bookId);
            _downloadBtn.onClick.Set(() =>
            {
                if (downloader.IsDownloading() || isCheckingDownlad)
                {
                    FairyGUIEx.FairyGUIUtils.ShowToast(LocalLanguage.WAITING_OTHER_FILE_DOWNLOAD);
                    return;
                }
                else {
                    DataCollectHandler.Instance.Event("click_downloadar");
                    CheckDownload();
                }
            });

            // Only a download of type Book counts as in progress for this UI.
            var isDownloading = downloader.IsDownloading() && downloader.Type == DownloadType.Book;
			// Shown when no book download is running and either some page is missing or the
			// downloader reports WaitDownload.
			_downloadBtn.visible = !isDownloading && (!isDownloaded || downloader.WaitDownload());
            _deleteBtn.onClick.Set(ConfirmToDelete);
            var progressVivsible = downloader != null && isDownloading;
            _progressCom.visible = progressVivsible;
            if (progressVivsible)
            {
                SetDownloadPercent(downloader.DownloadPercent);
                _downloadBtn.visible = false;
            }
            // Delete is offered only for a downloaded book when neither the download button nor
            // the progress bar is showing.
            _deleteBtn.visible = isDownloaded && !_downloadBtn.visible && !_progressCom.visible;
        }

        void ConfirmToDownLoad(BookDownloader downloader)
        {
            var isCarrier = Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork;
            // On a carrier network a different title is used. "[cache]" is a placeholder that the
            // UBB parser below replaces with the formatted asset size.
            var title = (isCarrier ? LocalLanguage.CARRIR_NETWORK_TIPS_TITLE : LocalLanguage.Download_Panel_Title) + " [color=#8F8F8F]([cache])[/color]";
            // Confirming calls ShowDownload.
            var panel = FairyGUIEx.FairyGUIUtils.ShowTipsPanel(title, I18n.I18nMgr.Localized(bookCfg.Name) + LocalLanguage.Download_Panel_Content, LocalLanguage.Download_Panel_Confirm, LocalLanguage.Download_Panel_Cancel, ShowDownload);
            var replacer = new FairyGUIEx.CacheUBBParser (downloader.getFomatedSize(downloader.AssetSize));
            FairyGUIEx.FairyGUIUtils.UBBWith (panel.asCom.GetChild ("title").asTextField, replacer);            
        }


        private void ConfirmToDelete()
        {
           // The cached size fills both the content text and the "[cache]" placeholder in the
           // title.
           var cached = downloader.getFomatedSize(downloader.CachedSize);
           var bookName = I18n.I18nMgr.Localized(bookCfg.Name);
           var title = string.Format(LocalLanguage.DELETE_BOOK_TITLE, " [color=#8F8F8F]([cache])[/color]");
           var content = string.Format(LocalLanguage.DELETE_BOOK_CONTENT, bookName, cached);
           var panel = FairyGUIEx.FairyGUIUtils.ShowTipsPanel(title, content, LocalLanguage.DELETE_BOOK_CONFIRM, LocalLanguage.DELETE_BOOK_CANCEL, () => {
                // After deletion the UI returns to the not-downloaded state and the open-panel
                // flag is cleared.
                BookDownloadManager.Instance.DeleteBook(bookCfg.BookId);
                _downloadBtn.visible= true;
                _deleteBtn.visible = false;
                confirmToDownloadPanelOpened = false;
           });
           var replacer = new FairyGUIEx.CacheUBBParser(cached);
           FairyGUIEx.FairyGUIUtils.UBBWith(panel.asCom.GetChild("title").asTextField, replacer);
           confirmToDownloadPanelOpened = true;
        }

        public void CheckDownload()
        {
            
           // A downloader that is already ready goes straight to the confirm panel, with no
           // network check.
           if(downloader.IsReayForDownload())
            {
                ConfirmToDownLoad(downloader);
                return;
            }
            else
            {
                if (confirmToDownloadPanelOpened)
                {
                    return;
                }
                isCheckingDownlad = true;
                // On success the confirm panel opens; on failure a network error toast shows. The
                // checking flag is cleared in both cases.
                downloader.CheckDownload((bool success) => {
                    if (success)
                    {
                        ConfirmToDownLoad(downloader);
                    }
                    else
                    {
                        FairyGUIEx.FairyGUIUtils.ShowToast(LocalLanguage.NETWORK_ERROR);
                    }
                    isCheckingDownlad = false;
                });
                
            }
        }

        public bool IsDownloading()
        {
            return downloader != null && downloader.IsDownloading();
        }

        void ShowDownload()
        {
            // Looks the downloader up again by book id instead of using the field; getDownLoader
            // creates one if none is registered.
            var downloader = BookDownloadManager.Instance.getDownLoader(bookCfg.BookId);
			if(downloader != null)
			{
				downloader.DownloadBookAsset ();
			}
			// The UI switches to the progress state at 0% at once, before any progress event
			// arrives.
			_downloadBtn.visible = false;
            _progressCom.visible = true;
            _deleteBtn.visible = false;
			SetDownloadPercent (0);
        }

        /// <summary>
        /// Percent runs from 0 to 100. For example, 45 gives fillAmount 0.45 and the text "45%".
        /// Each call also forces the progress-only state.
        /// </summary>
        void SetDownloadPercent(int percent) {
            if (_progressImage != null) {
                _progressImage.fillAmount = percent / 100f;
            }
            if (_progressText != null) {
                _progressText.text = string.Format("{0}%", percent);
            }
            _downloadBtn.visible = false;
			_deleteBtn.visible = false;
			_progressCom.visible = true;
		}

        //下载绘本进度
        public void OndownloadProgress(object obj)
        {
            if (obj != null)
            {
                // Events whose object is not a BookDownloader, or that belong to another book, are
                // ignored.
                BookDownloader _dl = obj as BookDownloader;
                if (_dl != null)
                {
                    if (_dl.BookData.BookId == this.bookCfg.BookId)
                    {
                        SetDownloadPercent(_dl.DownloadPercent);                        
                    }
                }
            }
        }



        //下载绘本完成
        public void OnDownloadFinish(object obj)
        {
            if (obj != null)
            {
                BookDownloader _dl = obj as BookDownloader;
                if (_dl != null)
                {
                    // On finish, only the delete button stays visible.
                    if (_dl.BookData.BookId == this.bookCfg.BookId)
                    {
                        _deleteBtn.visible = true;
                        _progressCom.visible = false;
						_downloadBtn.visible = false;
                    }
                }
            }
        }

        //下载绘本失败
        public void OnDownloadFailed(object obj)
        {
            if (obj != null)
            {
                BookDownloader _dl = obj as BookDownloader;
                if (_dl != null)
                {
                    // On failure the UI returns to the download-button state.
                    if (_dl.BookData.BookId == this.bookCfg.BookId)
                    {
                        _downloadBtn.visible = true;
                        _progressCom.visible = false;
                        _deleteBtn.visible = false;
                    }
                }
            }
        }
    }
}

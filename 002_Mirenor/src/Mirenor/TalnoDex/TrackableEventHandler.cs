/*
 * Links a Vuforia image target to the AR content of one book page. When the target is found, the
 * handler checks publication, QR-code binding and download state, then loads the page's asset
 * bundles and prefab in a coroutine and parents the new model under the target. A static
 * current-handler field tracks the handler that started loading most recently, so a new load first
 * stops the previous handler, frees its model and force-unloads its bundles. isLoading and
 * isLoadStopping let a stop request set a flag and wait until the loader notices it and exits. A
 * static confirm-panel flag blocks all target handling while a download or activation dialog is
 * open.
 */
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.Hssd;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Mirenor.TalnoDex.I18n;
using UnityEngine;
using Vuforia;
using FairyGUI;
using RalviTor.AssetBundles;
using RalviTor.Core;

namespace Mirenor.TalnoDex
{
    public class TrackableEventHandler : MonoBehaviour, ITrackableEventHandler
    {
        /// <summary>
        /// Overwritten with ArTaget whenever ARPageSD is assigned; in this class it is read only
        /// for log messages.
        /// </summary>
        [SerializeField]
        string _objectName;

        /// <summary>
        /// Model instantiated from the page prefab, or null when nothing is shown; OnTrackingFound
        /// uses null to choose between starting a load and re-enabling an existing model.
        /// </summary>
        GameObject _showObject;
        BookSD _bookSD;
        ARPageSD _arPageSD;
        /// <summary>
        /// Set at the start of each load, before the previous handler is stopped, so a second
        /// target found during that wait already sees this handler as current; OnBookDelete clears
        /// it.
        /// </summary>
        static TrackableEventHandler s_curHandler = null;
        /// <summary>
        /// Built by the two setters below, so BookSD must be assigned before ARPageSD: with bundle
        /// name "b1" and prefab "p2" this becomes "b1__p2", while the reverse order ends with just
        /// "b1".
        /// </summary>
        public string BookPageName;
        /// <summary>
        /// Set only for Movie pages after instantiation; Update keeps it looping and FreeModel
        /// stops and clears it.
        /// </summary>
        VideoPlaybackBehaviour _video;
        /// <summary>
        /// While false, OnTrackableStateChanged ignores every status change.
        /// </summary>
        private bool _isDiscern = true;
        /// <summary>
        /// True from the start of StartCoroutineLoadARScene until it finishes or aborts;
        /// CoroutineStopLoadARScene waits on it.
        /// </summary>
        bool isLoading = false;
        /// <summary>
        /// Stop request polled by the load coroutines at their yield points; a stop cannot
        /// interrupt instantiation once it has begun.
        /// </summary>
        bool isLoadStopping = false;
        Coroutine loadCoroutine;

        /// <summary>
        /// Static, so one open dialog blocks every handler, not only the one that opened it.
        /// </summary>
        private static bool _isConfirmPanelShow = false;

        /// <summary>
        /// Previous current handler captured when this one starts loading; it can be this handler
        /// itself when the same target is found again after its model was freed.
        /// </summary>
        private TrackableEventHandler oldTrackHandler;

        #region property

        public string ObjectName
        {
            get
            {
                return _objectName;
            }
            set
            {
                _objectName = value;
            }
        }

        /// <summary>
        /// Every read and write is logged, and each write also logs the caller's stack trace.
        /// </summary>
        static bool IsConfirmPanelShow {
            get {
                UnityEngine.Debug.Log("IsConfirmPanelShow : " + _isConfirmPanelShow);
                return _isConfirmPanelShow;
            }
            set {
                UnityEngine.Debug.Log("IsConfirmPanelShow = " + value);
                _isConfirmPanelShow = value;
                string trace = new StackTrace().ToString();
                UnityEngine.Debug.Log(trace);
            }
        }
        /// <summary>
        /// Reads value.BundleName, so assigning null throws.
        /// </summary>
        public BookSD BookSD{
            get {
                return _bookSD;
            }
            set {
                _bookSD = value;
                BookPageName = _bookSD.BundleName;
            }

        }

        /// <summary>
        /// Assigning also replaces the target name and appends to BookPageName, which is why BookSD
        /// must already be set.
        /// </summary>
        public ARPageSD ARPageSD 
        {
            get{
                return _arPageSD;
            }
            set{
                _arPageSD = value;
                _objectName = _arPageSD.ArTaget;
                BookPageName = BookPageName + "__" + _arPageSD.Prefab;
            }
        }
        public static TrackableEventHandler CurScanned {
            get {
                return s_curHandler;
            }
        }
        #endregion

        /// <summary>
        /// _isDiscern starts true, so the handler registers unless IsRegisterTrackableEvent(false)
        /// ran before Start.
        /// </summary>
        public void Start()
        {
            IsRegisterTrackableEvent(_isDiscern);
        }

        /// <summary>
        /// Unregistering with false also frees any shown model and video.
        /// </summary>
        void OnDestroy()
        {
            IsRegisterTrackableEvent(false);
        }

        //视频播放完毕后循环播放
        void Update(){
            // Loops auto-play video: a paused, ready or stopped player is restarted from position
            // 0 on the next frame, so even a pause is undone at once.
            if(_video != null && _video.AutoPlay && _video.VideoPlayer.IsPlayableOnTexture()){
                var status = _video.VideoPlayer.GetStatus();
                if(status == VideoPlayerHelper.MediaState.PAUSED ||
                   status == VideoPlayerHelper.MediaState.READY ||
                   status == VideoPlayerHelper.MediaState.STOPPED){
                    _video.VideoPlayer.Play(false, 0);
                }
            }
        }

        /// <summary>
        /// Registers with the TrackableBehaviour on this GameObject, if there is one. Passing false
        /// also frees the model, but passing true loads nothing until Vuforia reports the target
        /// again.
        /// </summary>
        public void IsRegisterTrackableEvent(bool value)
        {
            _isDiscern = value;
            TrackableBehaviour trackableBehaviour = GetComponent<TrackableBehaviour>();
            if (trackableBehaviour)
            {
                if (value)
                {
                    trackableBehaviour.RegisterTrackableEventHandler(this);
                }
                else
                {
                    trackableBehaviour.UnregisterTrackableEventHandler(this);
                }
            }

            if (!value)
            {
                FreeModel();
            }
        }

        /// <summary>
        /// An active tutorial suppresses all handling. DETECTED, TRACKED and EXTENDED_TRACKED count
        /// as found; any other status, including ones that repeat the previous status, counts as
        /// lost.
        /// </summary>
        public void OnTrackableStateChanged(
                                        TrackableBehaviour.Status previousStatus,
                                        TrackableBehaviour.Status newStatus)
        {
            PhotoStudioTutorialPage page = PageMgr.Instance.GetPage<PhotoStudioTutorialPage>();
            if (page != null && page.HaveTutorial)
                return;
            if (!_isDiscern)
                return;
            if (newStatus == TrackableBehaviour.Status.DETECTED ||
                newStatus == TrackableBehaviour.Status.TRACKED ||
                newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
            {
                OnTrackingFound();
            }
            else
            {
                OnTrackingLost();
            }
        }

        #region 资源加载

        /// <summary>
        /// Starts at index 1 because index 0 holds the prefab, which CoroutineLoadARScene loads by
        /// asset name; with a single bundle the loop does nothing.
        /// </summary>
        IEnumerator LoadAssetBundles()
        {
            for (int i = 1; i < ARPageSD.AssetBundles.Count; ++i)
            {
                var assetBundle = ARPageSD.AssetBundles[i];
                var bundlePath = SingletonComponent<BookDownloadManager>.Instance.GetAssetBundlePath(BookSD.BundleName, assetBundle);
                
                // Each bundle waits for its callback before the next one starts. The flag is set
                // whatever the callback reports, so a failed bundle still lets the loop move on.
                bool success = false;
                RalviTor.Core.PTMonoSingleton<RalviTor.AssetBundles.PTResourceManager>.Instance.LoadAssetBundleAsync(bundlePath, (arg1, arg2) => {
                    success = true;
                });

                while (!success)
                {
                    yield return null;
                }
            }
        }

        /// <summary>
        /// Unlike loading, this covers every page bundle, including the prefab bundle at index 0.
        /// </summary>
        void UnloadAssetBundles(bool isForce)
        {
            foreach (var assetBundle in ARPageSD.AssetBundles)
            {
                string bundlePath = SingletonComponent<BookDownloadManager>.Instance.GetAssetBundlePath(BookSD.BundleName, assetBundle);

                RalviTor.AssetBundles.PTResourceManager.UnloadAssetBundle(bundlePath, isForce);
            }
        }

        /// <summary>
        /// Book-level bundles from BookSD, loaded one at a time with the same wait-for-callback
        /// pattern as the page bundles.
        /// </summary>
        IEnumerator LoadBookCommonAssetBundles()
        {
            foreach (var assetBundle in BookSD.AssetBundles)
            {
                var bundlePath = SingletonComponent<BookDownloadManager>.Instance.GetAssetBundlePath(BookSD.BundleName, assetBundle);

                bool success = false;
                RalviTor.Core.PTMonoSingleton<RalviTor.AssetBundles.PTResourceManager>.Instance.LoadAssetBundleAsync(bundlePath, (arg1, arg2) =>
                {
                    success = true;
                });

                while (!success)
                {
                    yield return null;
                }
            }
        }

        void UnloadBookCommonAssetBundles(bool isForce)
        {
            foreach (var assetBundle in BookSD.AssetBundles)
            {
                string bundlePath = SingletonComponent<BookDownloadManager>.Instance.GetAssetBundlePath(BookSD.BundleName, assetBundle);
                RalviTor.AssetBundles.PTResourceManager.UnloadAssetBundle(bundlePath, isForce);
            }
        }

        /// <summary>
        /// Only acts when the current handler belongs to the deleted book. Clearing it means the
        /// next load has no old handler to stop or unload.
        /// </summary>
        public static void OnBookDelete(int bookId)
        {
            if (s_curHandler == null || s_curHandler.BookSD.BookId != bookId)
                return;
            UnityEngine.Debug.Log("s_curHandler OnBookDelete " + bookId);
            s_curHandler.UnloadAssetBundles(true);
            s_curHandler = null;
        }

        #endregion

        /// <summary>
        /// Sets the dialog flag so OnTrackingFound ignores targets until either button clears it.
        /// </summary>
        private void ConfirmToDownLoad(BookDownloader downloader )
        {
            IsConfirmPanelShow = true;
            // On mobile data the carrier-network title is used instead of the normal download
            // title.
            bool isInFreeFlow = Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork;
            string title = (isInFreeFlow ? LocalLanguage.CARRIR_NETWORK_TIPS_TITLE : LocalLanguage.Download_Panel_Title) +
                           " [color=#8F8F8F]([cache])[/color]";
            var panel = FairyGUIUtils.ShowTipsPanel(
                title,
                I18nMgr.Localized(BookSD.Name) + LocalLanguage.Download_Panel_Content,
                                                    LocalLanguage.Download_Panel_Confirm, LocalLanguage.Download_Panel_Cancel,
                                                    () => {
                                                        // Confirm starts the full book download, then tells
                                                        // listeners to show the download panel.
                                                        downloader.DownloadBookAsset();
                                                        GlobalEvent.Instance.Dispatch(GlobalEvent.EventId.EVENT_SHOW_DOWNLOAD_PANEL, BookSD);
                                                        IsConfirmPanelShow = false;

                                                    },
                                                    () => {
                                                        IsConfirmPanelShow = false;
                                                    });
            // The title field is re-rendered through a UBB parser built from the downloader's
            // formatted asset size, which fills the bracketed cache tag added to the title above.
            CacheUBBParser parser = new CacheUBBParser(downloader.getFomatedSize(downloader.AssetSize));
            
            FairyGUIUtils.UBBWith(panel.asCom.GetChild("title").asTextField, parser, null);
        }

        /// <summary>
        /// The guards run in order: open dialog, download already showing, QR scanner page open,
        /// unpublished book (allowed when LoadLocalAssets is set), then CheckBookIsNeedDownload,
        /// which may open a dialog or start a download.
        /// </summary>
        void OnTrackingFound()
        {
            UnityEngine.Debug.Log("=OnTrackingFound= 1 ");
            if (IsConfirmPanelShow)
            {
                return;
            }
            if (ARPage.IsDownLoading())
            {
                return;
            }
            UnityEngine.Debug.Log("=OnTrackingFound= 2");
            if (PageMgr.Instance.GetPage<QRCodeScanner>() != null)
            {
                return;
            }
            UnityEngine.Debug.Log("=OnTrackingFound= 3");
            if (BookSD != null && !GlobalData.LoadLocalAssets && !BookSD.IsPublished)
            {
                UnityEngine.Debug.Log(">>>>> Book is not published");
                return;
            }
            UnityEngine.Debug.Log("=OnTrackingFound= 4");

            if (CheckBookIsNeedDownload())
            {
                return;
            }

            ARPage.HideDownLoading();

            UnityEngine.Debug.LogFormat("=OnTrackingFound= 5, isloading: {0}, showobject null?: {1}", isLoading, _showObject == null);
            // No load and no model starts a load. An existing model only gets its UV region back,
            // and only when it survives loss. While a load is running nothing new starts, but the
            // found event is still sent.
            if (!isLoading && _showObject == null)
            {
                UnityEngine.Debug.Log("=OnTrackingFound= 6");
                loadCoroutine = StartCoroutine(StartCoroutineLoadARScene());
            }
            else if (!isLoading && _showObject != null)
            {
                UnityEngine.Debug.Log("=OnTrackingFound= 6.5");
                if (!ARPageSD.DestroyOnLost)
                {
                    ActiveRegion(true);
                }
            }
            GlobalEvent.Instance.Dispatch(GlobalEvent.EventId.FOUND_TARGET_MODEL, _arPageSD.ArTaget);
        }

        IEnumerator StartCoroutineLoadARScene()
        {
            GlobalEvent.Instance.Dispatch(GlobalEvent.EventId.LOADING_TARGET_MODEL_RESOURCE, true);
            isLoading = true;
            isLoadStopping = false;

            oldTrackHandler = s_curHandler;
            s_curHandler = this;
            if (oldTrackHandler != null && oldTrackHandler != this)
            {
                // Runs the old handler's stop on this component and waits until its load has
                // exited.
                yield return StartCoroutine(oldTrackHandler.CoroutineStopLoadARScene(null));
                // A loss of this target during the wait set isLoadStopping, so the load is
                // abandoned; this handler stays current even so.
                if (isLoadStopping)
                {
                    isLoading = false;
                    isLoadStopping = false;
                    loadCoroutine = null;
                    GlobalEvent.Instance.Dispatch(GlobalEvent.EventId.LOADING_TARGET_MODEL_RESOURCE, false);
                    yield break;
                }
            }

            // Gyro pages register as retained with true and pages kept on loss with false; pages
            // destroyed on loss are not registered.
            if (ARPageSD.TrackType == ARTrackTypeSD.Gyro)
            {
                SingletonComponent<VuforiaARHandler>.Instance.RegisterRetainedTracker(this, true);
            }
            else if (!ARPageSD.DestroyOnLost)
            {
                SingletonComponent<VuforiaARHandler>.Instance.RegisterRetainedTracker(this, false);
            }

            yield return StartCoroutine(CoroutineLoadARScene());
            // Reached after any exit of CoroutineLoadARScene, including failure or a stop.
            // Clearing isLoading here releases any CoroutineStopLoadARScene that is waiting.
            isLoading = false;
            isLoadStopping = false;
            loadCoroutine = null;
            GlobalEvent.Instance.Dispatch(GlobalEvent.EventId.LOADING_TARGET_MODEL_RESOURCE, false);
        }

        IEnumerator CoroutineLoadARScene()
        {
            UnityEngine.Debug.Log("=OnTrackingFound= 7");

            UnityEngine.Debug.Log("==LoadsTargetModelBundle==" + _objectName);
            // -1 when there was no previous handler, so the manifest branch below runs for the
            // first load.
            int oldBookId = oldTrackHandler != null ? oldTrackHandler.BookSD.BookId : -1;
            // 先卸载之前页面的AssetBundles
            if (oldTrackHandler != null)
            {
                // Destroy takes effect only at the end of the frame, so two frames pass before the
                // old bundles are force-unloaded under the freed model. When the old handler is
                // this one, its own bundles are unloaded and then reloaded.
                oldTrackHandler.FreeModel();
                yield return null;
                yield return null;

                oldTrackHandler.UnloadAssetBundles(true);
                UnityEngine.Debug.Log("==LoadsTargetModelBundle 1: free old page asset bundles==" + _objectName);
            }

            // 如果是不同绘本，则加载绘本的AssetBundle manifest
            if (oldBookId != BookSD.BookId)
            {
                // Changing books records the new current book id and, unless assets are local,
                // loads that book's manifest, which is stored as a bundle named after the
                // platform.
                Singleton<BookManager>.Instance.CurBookID = BookSD.BookId;
                if (!GlobalData.LoadLocalAssets)
                {
                    string manifestPath = SingletonComponent<BookDownloadManager>.Instance.GetAssetBundlePath(BookSD.BundleName, ABUtility.GetPlatformName());
                    AssetBundleManager.LoadManifest(manifestPath);
                }
                UnityEngine.Debug.Log("==LoadsTargetModelBundle 3: load current book assetbundle manifest==" + _objectName);
            }

            // 加载页面的AssetBundle
            yield return StartCoroutine(LoadAssetBundles());
            UnityEngine.Debug.Log("==LoadsTargetModelBundle 4: load current page asset bundles==" + _objectName);

            // First stop check, after the page bundles are loaded.
            if (isLoadStopping)
            {
                UnityEngine.Debug.Log("=======STOP LoadsTargetModelBundle==" + _objectName);
                yield break;
            }

            UnityEngine.Debug.Log("==LoadTargetModelAsset==" + _objectName);
            // 加载页面的资源
            bool downloaded = false;
            bool loadedsucces = false;
            GameObject prefab = null;
            // The prefab is read from bundle 0 by the page's prefab name. downloaded marks that
            // the callback arrived, loadedsucces holds the reported result and prefab holds the
            // asset.
            PTMonoSingleton<PTResourceManager>.Instance.LoadAssetAsync<GameObject>(SingletonComponent<BookDownloadManager>.Instance.GetAssetBundlePath(BookSD.BundleName, ARPageSD.AssetBundles[0]), ARPageSD.Prefab, (arg1, arg2) =>
            {
                loadedsucces = arg1;
                downloaded = true;
                prefab = arg2;
            });

            while (!downloaded)
            {
                yield return null;
            }

            UnityEngine.Debug.Log("==LoadTargetModelAsset 1: LoadTargetModelAsset finish==" + _objectName);
            // On failure nothing is instantiated; the caller still resets the flags and sends the
            // loading-finished event.
            if (!loadedsucces || prefab == null)
            {
                UnityEngine.Debug.Log("==LoadTargetModelAsset: failed==" + _objectName);
                yield break;
            }

            // Last stop check; past this point a stop waits for the model to be created, and its
            // callback then frees or recentres that model.
            if (isLoadStopping)
            {
                UnityEngine.Debug.Log("=======STOP LoadTargetModelAsset==" + _objectName);
                yield break;
            }

            UnityEngine.Debug.Log("==Instantiate Target Model==" + _objectName);
            // 加载资源成功之后，实例化出来，然后对齐位置
            Singleton<BookManager>.Instance.DoLua(BookSD.BundleName);

            float time = Time.realtimeSinceStartup;
            UnityEngine.Debug.Log("==Instantiate Target Model 1: create lua state==" + _objectName);
            yield return null;

            UnityEngine.Debug.Log("=OnTrackingFound= 8");
            // The instance is kept inactive while it is parented and reset to identity at the
            // target origin, then the UV region is set and the AR handler notified before it is
            // activated.
            _showObject = Instantiate(prefab);
            _showObject.SetActive(false);
            _showObject.name = prefab.name;
            _showObject.transform.SetParent(transform);
            _showObject.transform.localPosition = Vector3.zero;
            _showObject.transform.localRotation = Quaternion.identity;
            _showObject.transform.localScale = Vector3.one;
            UnityEngine.Debug.Log("=OnTrackingFound= ");
            float deltatime = Time.realtimeSinceStartup - time;
            UnityEngine.Debug.Log("==Instantiate Target Model 2: instantiate model==, time: " + deltatime + " ===" + _objectName);
            ActiveRegion(true);
            SingletonComponent<VuforiaARHandler>.Instance.ModelShowed(this);
            _showObject.SetActive(true);
            if (ARPageSD.PlayType == ARPlayTypeSD.Movie)
            {
                _video = _showObject.GetComponentInChildren<VideoPlaybackBehaviour>();
                // URL is the base download URL plus the bundle path of "<bundle 0
                // name>_video.mp4", so bundle "page3" gives "page3_video.mp4".
                _video.m_path = AssetBundleManager.BaseDownloadingURL +
                    SingletonComponent<BookDownloadManager>.Instance.GetAssetBundlePath(BookSD.BundleName, ARPageSD.AssetBundles[0] + "_video.mp4");
                UnityEngine.Debug.Log("_video.m_path: " + _video.m_path);
            }
            else if (ARPageSD.PlayType == ARPlayTypeSD.Story)
            {
                (PageMgr.Instance.GetPage<ARPage>().CurComponent as ARPageCom_Normal).SetPhotoBtnPosition(ARPageSD.PhotoBtnPos);
            } else if (ARPageSD.PlayType == ARPlayTypeSD.Tintage)
            {
                // ARPageSD.Role is used as an index into the role list, and that role's id becomes
                // the gallery's current role.
                Singleton<GalleryManager>.Instance.CurRoleID = Singleton<HssdManager>.Instance.Data.Roles[ARPageSD.Role].RoleId;
            }

            // On devices without a gyroscope a gyro page still shows its model; the user only gets
            // a notice.
            if (ARPageSD.TrackType == ARTrackTypeSD.Gyro && !UnityCallMobel.IsSupportGyro())
            {
                FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.GYRO_TIPS_TITLE, LocalLanguage.GYRO_TIPS_CONTENT, null);
            }
        }

        /// <summary>
        /// If no load is running, the callback runs at once. Otherwise the stop flag is set and the
        /// callback runs only after the loader has cleared isLoading. A null callback is allowed.
        /// </summary>
        IEnumerator CoroutineStopLoadARScene( System.Action onStopLoadEvent)
        {
            UnityEngine.Debug.Log("==Stop Load Coroutine==" + _objectName);
            if (!isLoading)
            {
                if (onStopLoadEvent != null)
                    onStopLoadEvent();
                yield break;
            }

            isLoadStopping = true;
            while (isLoading)
            {
                yield return null;
            }
            isLoadStopping = false;

            if (onStopLoadEvent != null)
                onStopLoadEvent();
        }

        #region 图书下载
        /// <summary>
        /// 检查绘本资源下载情况 是否需要下载
        /// 需要下载返回true  否则返回false
        /// </summary>
        /// <returns><c>true</c>, if book is need download was checked, <c>false</c> otherwise.</returns>
        bool CheckBookIsNeedDownload()
        {
            // Returns true whenever a dialog, toast or download was triggered, so OnTrackingFound
            // stops. With LoadLocalAssets set it always returns false.
            UnityEngine.Debug.Log("==CheckBookIsNeedDownload==");
            if (!GlobalData.LoadLocalAssets)
            {
                BookDownloader downloader = SingletonComponent<BookDownloadManager>.Instance.getDownLoader(BookSD.BookId);
                if (downloader != null && downloader.IsDownloading())
                {
                    // A page download in progress only shows a notice and holds the dialog flag
                    // until it is dismissed; any other download reopens the progress view.
                    if (downloader.Type == DownloadType.Page)
                    {
                        IsConfirmPanelShow = true;
                        FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.DownloadInProgress, () =>
                        {
                            IsConfirmPanelShow = false;
                        });
                    }
                    else
                    {
                        PageMgr.Instance.GetPage<ARPage>().showDownLoading(downloader);
                    }
                    return true;
                }

                // Trial pages need only their own page assets and skip QR binding; without a
                // network they show a toast and still block the load.
                if (_arPageSD.TrialPage)
                {
                    if (!SingletonComponent<BookDownloadManager>.Instance.IsPageDownloaded(_arPageSD.EntryId))
                    {
                        if (Application.internetReachability != NetworkReachability.NotReachable)
                        {
                            PageMgr.Instance.GetPage<ARPage>().showDownLoading(downloader);
                            downloader.DownloadPageAsset(_arPageSD);
                        }
                        else
                        {
                            FairyGUIUtils.ShowToast(LocalLanguage.NETWORK_ERROR);
                        }

                        return true;
                    }
                }
                else
                {
                    // Full pages need the book bound to a QR code before any download check.
                    if (!QRCodeData.BookIsBindQRCode(BookSD.BookId))
                    {
						QRCodeBindTips();
						return true;
                    }

                    if (!SingletonComponent<BookDownloadManager>.Instance.IsBookDownloaded(BookSD.BookId))
                    {
                        // A downloader that is not ready first checks the download asynchronously.
                        // The dialog flag stays set during the check and is cleared only on
                        // failure, because success opens the confirm dialog.
                        if (downloader.IsReayForDownload())
                        {
                            ConfirmToDownLoad(downloader);
                        }
                        else
                        {
                            IsConfirmPanelShow = true;
                            downloader.CheckDownload((success) => {
                                if (success)
                                {
                                    ConfirmToDownLoad(downloader);
                                }
                                else
                                {
                                    IsConfirmPanelShow = false;
                                }
                            });
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Does nothing if the verify panel is already open. Otherwise the dialog flag stays set
        /// until the verify panel reports a result or the tips panel is cancelled.
        /// </summary>
        void QRCodeBindTips()
        {
			if (PageMgr.Instance.GetPage<QRCodeVerifyTipsPanel>() != null)
                return;
            IsConfirmPanelShow = true;
            
			FairyGUI.EventCallback0 gotoActiveFunc = () =>
			{
				UnityEngine.Debug.Log("TrackableEventHandler ======= QRCodeBindTips");
				var panel = PageMgr.Instance.ShowPage<QRCodeVerifyTipsPanel>("QRCode", "QRCodeVerifyTipsPanel", PageShowType.Normal);
				panel.SelectedEventCallback = (result) =>
				{
					// A positive result stops album music, hides the AR page and opens the scanner
					// for this book; the AR page is shown again when the scanner closes.
					if (result)
					{
						Singleton<AlbumPlayer>.Instance.StopMusic();

						PageMgr.Instance.HidePage<ARPage>();
						var scanner = PageMgr.Instance.ShowPage<QRCodeScanner>("QRCode", "QRCodeScanner", PageShowType.Normal);
						scanner.CurBookId = BookSD.BookId;
						scanner.ClosePanelCallback = () =>
						{
							PageMgr.Instance.ShowPage<ARPage>();
						};
					}
					else
					{
                         // A negative result restarts Vuforia recognition. Either way the verify
                         // panel is removed and the dialog flag is cleared.
                         SingletonComponent<VuforiaARHandler>.Instance.ReStartVuforiaDiscern();
					}
					PageMgr.Instance.RemovePage<QRCodeVerifyTipsPanel>();
					IsConfirmPanelShow = false;
				};
			};

			FairyGUIUtils.ShowTipsPanel(
                LocalLanguage.ActiveBookTitle,
                LocalLanguage.ActiveBookContent,
                LocalLanguage.ActiveBookConfirm, LocalLanguage.ActiveBookCancel,
                gotoActiveFunc,
                () => { 
                    // Cancelling the activation prompt also restarts Vuforia recognition.
                    SingletonComponent<VuforiaARHandler>.Instance.ReStartVuforiaDiscern();
                    IsConfirmPanelShow = false;
                });
		}
        #endregion
        #region ar

        /// <summary>
        /// Only Tintage pages use a UV region. Enabling passes this target and the page's region;
        /// the four UvRegion values go to the Rect in x, y, width, height order, and a zero rect is
        /// used when no region is given. Disabling clears the target.
        /// </summary>
        private void ActiveRegion(bool value)
        {
            if (ARPageSD != null && ARPageSD.PlayType == ARPlayTypeSD.Tintage)
            {
                if (value)
                {
                    Rect region = new Rect(0, 0, 0, 0);
                    if (ARPageSD.UvRegion != null && ARPageSD.UvRegion.Count > 0) {
                        region = new Rect(ARPageSD.UvRegion[0], ARPageSD.UvRegion[1], ARPageSD.UvRegion[2], ARPageSD.UvRegion[3]);
                    }
                    SingletonComponent<VuforiaARHandler>.Instance.UVCapture.SetImageTarget(
                        gameObject, region);
                }
                else
                {
                    SingletonComponent<VuforiaARHandler>.Instance.UVCapture.SetImageTarget(
                                            null, new Rect(0, 0, 0, 0));
                }
            }
        }

        /// <summary>
        /// Gyro pages keep both their model and any running load when the target is lost. Other
        /// pages stop loading first, then free the model if DestroyOnLost is set, or recentre it if
        /// not. The lost event is sent in every case.
        /// </summary>
        private void OnTrackingLost()
        {
            ActiveRegion(false);
            if (ARPageSD.TrackType != ARTrackTypeSD.Gyro)
            {
                if (ARPageSD.DestroyOnLost)
                {
                    StartCoroutine(CoroutineStopLoadARScene(FreeModel));
                }
                else
                {
                    StartCoroutine(CoroutineStopLoadARScene(CenterModel));
                }
            }
            GlobalEvent.Instance.Dispatch(GlobalEvent.EventId.LOST_TARGET_MODEL, _arPageSD.ArTaget);
        }

        /// <summary>
        /// Does nothing without a model or a descendant named fixedCameraNode. Otherwise it adds
        /// the camera-adjust component if missing and calls AdjustCamera.
        /// </summary>
        private void CenterModel()
        {
            if (_showObject == null)
                return;
            Transform fixedCameraNode = _showObject.transform.FindChildRecursively("fixedCameraNode");
            if (fixedCameraNode == null)
                return;
            var tempComponent = fixedCameraNode.GetComponent<AdjustStaticARCameraTransform>();
            if (tempComponent == null)
            {
                tempComponent = fixedCameraNode.gameObject.AddComponent<AdjustStaticARCameraTransform>();
            }
            tempComponent.AdjustCamera();
        }

        /// <summary>
        /// Frees the model whatever the track type, after any running load has stopped; this is the
        /// path that releases gyro and retained models.
        /// </summary>
        public void FreeRetainedModel()
        {
            ActiveRegion(false);
            StartCoroutine(CoroutineStopLoadARScene(FreeModel));
        }

        /// <summary>
        /// Each step checks for null, so this can run when no model exists, as it does from
        /// OnDestroy.
        /// </summary>
        private void FreeModel()
        {
            UnityEngine.Debug.Log("TrackableEventHandler FreeModel");
            if (_video != null)
            {
                if (_video.VideoPlayer != null)
                {
                    _video.VideoPlayer.Stop();
                }
                _video = null;
            }
            if (SingletonComponent<VuforiaARHandler>.Instance != null)
            {
                SingletonComponent<VuforiaARHandler>.Instance.ModelLosted(this);
            }

            if (_showObject != null)
            {
                UnityEngine.Object.Destroy(_showObject);
                _showObject = null;
                // Music is stopped unless one of the four listed tracks is playing. Model sound
                // and dub are stopped and unused assets unloaded only when a model was destroyed
                // and the AudioManager exists.
                if(SingletonComponent<AudioManager>.Instance != null)
                {
                if (SingletonComponent<AudioManager>.Instance.isPlayingMusic("Audio_photostudio", "bgm1") ||
                    SingletonComponent<AudioManager>.Instance.isPlayingMusic("Audio_photostudio", "bgm2") ||
                    SingletonComponent<AudioManager>.Instance.isPlayingMusic("Audio_photostudio", "bgm3") ||
                    SingletonComponent<AudioManager>.Instance.isPlayingMusic("Audio_photostudio", "bgm4"))
                {
                    
                }
                else
                {
                    SingletonComponent<AudioManager>.Instance.StopMusic();
                }
                SingletonComponent<AudioManager>.Instance.StopModelSound();
                SingletonComponent<AudioManager>.Instance.StopDub();
                Resources.UnloadUnusedAssets();
                }
            }

            // Gyro pages destroy the GameObject of every GyroController in the scene, not only
            // those under this target.
            if (ARPageSD != null && ARPageSD.TrackType == ARTrackTypeSD.Gyro)
            {
                var gyros = GameObject.FindObjectsOfType<Gyro.GyroController>();
                for(int i = 0, count = gyros.Length; i < count; ++i)
                {
                    GameObject.Destroy(gyros[i].gameObject);
                    UnityEngine.Debug.Log("Destroy GyroController");
                }
            }
        }
        #endregion
    }
}

/*
 * Drives the AR scanning page: while no model is recognised it shows a scan overlay whose bar
 * sweeps up and down, and an AR_SCAN_MODEL event carrying a bool switches between scanning and
 * recognised states and passes that state to the current page component when it implements
 * IARScanListener. When showDownLoading attaches a BookDownloader, a loading overlay replaces the
 * scan, and download progress, finish and failure events are matched against that downloader by
 * reference. Finish or failure clears the downloader, resumes scanning and restarts recognition.
 * Story-scene touch events start the refresh button animation after a three-second delay,
 * optionally with a toast. Every listener added in Init is removed in OnDispose.
 */
using System.Collections;
using DG.Tweening;
using FairyGUI;
using Mirenor.TalnoDex.FairyGUIEx;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Mirenor.TalnoDex.Hssd;
using System;

namespace Mirenor.TalnoDex
{
    public class ARPage : BasePage
    {
        GObject _arScan;

        GObject _scanBar;

        /// <summary>
        /// Direction of the scan bar sweep; Update flips it each time the bar reaches the top or
        /// bottom edge.
        /// </summary>
        bool _scanBarMoveDown = true;

        /// <summary>
        /// Distance the bar moves per Update call, not scaled by frame time, so the sweep speed
        /// follows the frame rate.
        /// </summary>
        float _moveSpeed = 20f;

        GComponent _arLoading;

        GObject _btnRefresh;

        Transition _btnRefreshAnim;

        /// <summary>
        /// While non-null the loading overlay is in charge: StartScan refuses to run, IsDownLoading
        /// reports true, and only events from this exact downloader are handled.
        /// </summary>
        BookDownloader _downloader;

        /// <summary>
        /// Guards StartScan against running twice and gates the scan bar animation in Update.
        /// </summary>
        bool _isStartScan = false;

        public System.Action onBackPage;        

        EdgeDetection _edgeDetection;

        public override void Init()
        {
            _rootCom.GetChild("button_back").onClick.Add(OnBack);

            _arScan = _rootCom.GetChild("ar_scan");
            _scanBar = _arScan.asCom.GetChild("scan_bar");

            // The loading overlay starts hidden and non-touchable so it cannot block input until a
            // download is shown.
            _arLoading = _rootCom.GetChild("loading").asCom;
            _arLoading.visible = false;
            _arLoading.touchable = false;

            _btnRefresh = _rootCom.GetChild("button_refresh");
            _btnRefresh.onClick.Set(OnClickRefresh);

            // Must be fetched before the OnARScanModel(false) call below, because that call
            // reaches StopAcion, which stops this transition.
            _btnRefreshAnim = _rootCom.GetTransition("t0");

            // Each listener added here has a matching RemoveListener with the same handler in
            // OnDispose; keep the two lists paired when adding events.
            GlobalEvent.Instance.AddListener((int)GlobalEventID.AR_SCAN_MODEL, OnARScanModel, EPriority.Low);
            GlobalEvent.Instance.AddListener((int)GlobalEventID.OPEN_BOOK_DETAIL_NEW, GotoDownloadPage, EPriority.Low);

            GlobalEvent.Instance.AddListener((int)GlobalEventID.VIDEO_RECORD_ROTATION, OnScreenOriChange, EPriority.Low); //横竖屏事件
            GlobalEvent.Instance.AddListener((int)GlobalEventID.AR_STORYSCENE_TOUCH_BEGIN, FreshAction, EPriority.Low);

            GlobalEvent.Instance.AddListener((int)GlobalEventID.AR_STORYSCENE_LOAD, OnBeginARSceneLoad, EPriority.Low);
          
            GlobalEvent.Instance.AddListener((int)DownloadEvent.DOWNLOAD_PROGRESS, OndownloadProgress, EPriority.Low);
            GlobalEvent.Instance.AddListener((int)DownloadEvent.DOWNLOAD_FINISH, OnDownloadFinish, EPriority.Low);
            GlobalEvent.Instance.AddListener((int)DownloadEvent.DOWNLOAD_FAILED, OnDownloadFailed, EPriority.Low);

            // Puts the page into scanning state on creation: starts the scan overlay and clears
            // any refresh animation or toast.
            OnARScanModel(false);
            
            DataCollectHandler.Instance.Event("enter_ar");
        }

        protected override void OnShow()
        {
            // Paired with UnRegisterBackKeyListener in OnHide so the back key only routes here
            // while the page is visible.
            Utils.RegisterBackKeyListener(this, OnBack);
            base.OnShow();
        }

        protected override void OnHide()
        {
            // Hiding stops the character animation, the scan sweep, the refresh animation and any
            // toast, so nothing keeps running behind another page.
            UGUIContent.Instance.StopTaotaoSpineAnim();
            Utils.UnRegisterBackKeyListener(this);
            StopScan();
            StopAcion();
            setShaderValue(0f, 0f);            
            base.OnHide();
        }

        protected override void OnDispose()
        {
            GlobalEvent.Instance.RemoveListener((int)GlobalEventID.AR_SCAN_MODEL, OnARScanModel);
            GlobalEvent.Instance.RemoveListener((int)GlobalEventID.OPEN_BOOK_DETAIL_NEW, GotoDownloadPage);

            GlobalEvent.Instance.RemoveListener((int)GlobalEventID.VIDEO_RECORD_ROTATION, OnScreenOriChange);
            GlobalEvent.Instance.RemoveListener((int)GlobalEventID.AR_STORYSCENE_TOUCH_BEGIN, FreshAction);

            GlobalEvent.Instance.RemoveListener((int)GlobalEventID.AR_STORYSCENE_LOAD, OnBeginARSceneLoad);

            GlobalEvent.Instance.RemoveListener((int)DownloadEvent.DOWNLOAD_PROGRESS, OndownloadProgress);
            GlobalEvent.Instance.RemoveListener((int)DownloadEvent.DOWNLOAD_FINISH, OnDownloadFinish);
            GlobalEvent.Instance.RemoveListener((int)DownloadEvent.DOWNLOAD_FAILED, OnDownloadFailed);
        }

        protected void OnScreenOriChange(object obj)
        {
            // On an orientation change the colour buffer is cleared to opaque black while the
            // depth buffer is left untouched.
            GL.Clear(false, true, new Color(0, 0, 0, 1f));
        }

        public void Back()
        {
            PageMgr.Instance.CloseARScene();

            // Invoked without a null check, so onBackPage must be assigned before the back button
            // or back key can be used.
            onBackPage.Invoke();
        }

        protected void OnBack()
        {
            Back();
        }

        protected void OnARScanModel(object obj)
        {
            // The event payload must be a boxed bool; any other type makes this cast throw.
            bool arScaned = (bool)obj;
            if (arScaned)
                StopScan();
            else
                StartScan();

            // Only the unrecognised state clears the refresh animation and toast; recognition
            // leaves them as they are.
            if (!arScaned)
                StopAcion();

            // Components such as the Normal and GetUV views implement this to show or hide their
            // buttons with the scan state.
            IARScanListener arListener = _curComponent as IARScanListener;
            if (arListener != null) arListener.OnARScanModel(arScaned);
        }

        public void StartScan()
        {
            // No-op while already scanning or while a download overlay is active, so a scan event
            // cannot cover the loading overlay.
            if (_isStartScan || _downloader != null)
                return;
            _isStartScan = true;

            _arScan.visible = true;         
        }

        public void StopScan()
        {
            _isStartScan = false;

            _arScan.visible = false;
        }

        void setShaderValue(float pos, float offset)
        {
        }

        public override void Update()
        {
            // Ping-pong sweep: with a screen height of 1280 and the bar at 1270, it moves to 1290;
            // on the next call 1290 is not below 1280, so the direction flips and the bar is
            // clamped to 1280.
            if (_isStartScan)
            {
                if (_scanBarMoveDown)
                {
                    if (_scanBar.y < GRoot.inst.height)
                        _scanBar.y += _moveSpeed;
                    else
                    {
                        _scanBarMoveDown = false;
                        _scanBar.y = GRoot.inst.height;
                    }
                }
                else
                {
                    if (_scanBar.y > 0)
                        _scanBar.y -= _moveSpeed;
                    else
                    {
                        _scanBarMoveDown = true;
                        _scanBar.y = 0;
                    }
                }
            }
            else
            {
                
            }
        }

        void GotoDownloadPage(object obj)
        {            
            // The AR scene is closed before the detail page opens; the payload is expected to be a
            // BookSD, and its id becomes the current book before the page reads it.
            PageMgr.Instance.CloseARScene();
            BookSD bookSD = obj as BookSD;
            Singleton<BookManager>.Instance.CurBookID = bookSD.BookId;                        
            // Books bound to a QR code open the owned-book detail view; all others open the
            // new-book view.
            if(QRCodeData.BookIsBindQRCode(bookSD.BookId))
                PageMgr.Instance.ShowPage<BookPage>("BookDetail", "OwnedBook", PageShowType.Normal);
            else
                PageMgr.Instance.ShowPage<NewBookPage>("BookDetail", "NewBook", PageShowType.Normal);
        }

        public void showDownLoading(BookDownloader downloader)
        {
            // Stored before StopScan so that later StartScan calls are refused and progress events
            // can be matched to this downloader.
            _downloader = downloader;
            _arLoading.visible = true;
            _arScan.visible = false;
            UGUIContent.Instance.PlayTaotaoSpineAnim();
            StopScan();
            // Shows the current percent at once instead of waiting for the next progress event.
            SetDownloadPercent(_downloader.DownloadPercent);
        }

        /// <summary>
        /// False when no ARPage exists yet, as well as when no download is attached.
        /// </summary>
        public static bool IsDownLoading()
        {
            ARPage arPage = PageMgr.Instance.GetPage<ARPage>();
            return arPage != null && arPage._downloader != null;
        }

        /// <summary>
        /// Clears the overlay and the downloader but, unlike the finish and failure handlers,
        /// neither resumes scanning nor restarts recognition.
        /// </summary>
        public static void HideDownLoading()
        {
            ARPage arPage = PageMgr.Instance.GetPage<ARPage>();
            if (arPage != null)
            {
                arPage._downloader = null;
                arPage._arLoading.visible = false;
                UGUIContent.Instance.StopTaotaoSpineAnim();
            }
        }

        void SetDownloadPercent(int percent)
        {           
            // The label is a fixed prefix followed by the number and a percent sign; 42 appends
            // "42%".
            _arLoading.GetChild("text").text = string.Format("{0}{1}%", "下载中...", percent);
        }

        void OndownloadProgress(object obj)
        {
            if (obj != null)
            {
                BookDownloader downloader = obj as BookDownloader;
                // Reference comparison ignores progress from any downloader other than the one
                // this page is showing.
                if (downloader != null && downloader == _downloader)
                {
                    SetDownloadPercent(downloader.DownloadPercent);
                }
            }
        }

        void OnDownloadFinish(object obj)
        {
            if (obj != null)
            {
                BookDownloader downloader = obj as BookDownloader;
                if (downloader != null && _downloader == downloader)
                {
                    // The downloader must be cleared before StartScan, because StartScan returns
                    // early while _downloader is set.
                    _downloader = null;
                    _arLoading.visible = false;
                    UGUIContent.Instance.StopTaotaoSpineAnim();
                    StartScan();
                    VuforiaARHandler.Instance.ReStartVuforiaDiscern();                    
                }
            }
        }

        void OnDownloadFailed(object obj)
        {
            if (obj != null)
            {
                BookDownloader downloader = obj as BookDownloader;
                if (downloader != null && _downloader == downloader)
                {
                    // Failure is handled exactly like finish: the overlay closes, scanning resumes
                    // and recognition restarts.
                    _downloader = null;
                    _arLoading.visible = false;
                    UGUIContent.Instance.StopTaotaoSpineAnim();
                    StartScan();
                    VuforiaARHandler.Instance.ReStartVuforiaDiscern();
                }
            }
        }

        void OnBeginARSceneLoad(object data)
        {
            bool start = (bool)data;
            // A true payload marks a scene load in progress, so refresh is blocked until a false
            // payload arrives.
            _btnRefresh.touchable = !start;
            Debug.Log(">>>>>>>> refresh button touchable: " + _btnRefresh.touchable);
        }

        void OnClickRefresh()
        {
            // Restarts recognition, clears the refresh hint and toast, and returns the screen to
            // automatic rotation.
            VuforiaARHandler.Instance.ReStartVuforiaDiscern();
            StopAcion();
            ScreenAdaptive.SetScreenOrientation(ScreenAdaptive.eScreenOriType.AutoRotation);
        }

        /// <summary>
        /// Accepts an int, or a bool mapped to 1 for true and 0 for false; any other type leaves
        /// the value at 0, and a null payload throws at GetType.
        /// </summary>
        void FreshAction(object obj)
        {
            int toastType = 0;
            Type type = obj.GetType();
            if (type == typeof(int))
            {             
                toastType = (int)obj;
            }
            else if(type == typeof(bool))
            {
                toastType = ((bool)obj ? 1 : 0);
            }

            if (toastType == (int)ToastTipsType.TOASTTIPS_NO)
            {
                StopAcion();
                return;
            }

            // One toast type delays the animation and shows a toast; the literal 2 delays the
            // animation only; other values do nothing.
            if (toastType == (int)ToastTipsType.TOASTTIPS_TAP)
                CoroutineHelper.Instance.StartCoroutine(DoStartAction(true));
            else if (toastType == 2)
                CoroutineHelper.Instance.StartCoroutine(DoStartAction(false));
        }

        IEnumerator DoStartAction(bool showToast)
        {
            yield return new WaitForSeconds(3f);
            // The page may be disposed during the three-second wait, so the coroutine ends without
            // touching its UI.
            if (_rootCom.displayObject.isDisposed) yield break;
            StartAction();
            // Only one toast is kept at a time; StopAcion disposes it and clears the field so a
            // new one can appear later.
            if (_toastTips == null && showToast)
            {
                _toastTips = FairyGUIUtils.ShowToastTips();
            }
        }

        void StartAction()
        {
            _btnRefreshAnim.Play();
        }

        void StopAcion()
        {
            _btnRefreshAnim.Stop();
            if (_toastTips != null)
            {
                _toastTips.Dispose();
                _toastTips = null;
            }
        }
        /// <summary>
        /// The toast currently shown by DoStartAction, or null when none is shown.
        /// </summary>
        GObject _toastTips = null;
     
    }
}

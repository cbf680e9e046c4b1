/*
 * Runs the startup sequence behind a loading screen. Awake sizes the view and creates the back-key
 * listener object, and Start launches the Init coroutine. Init sets up resources, UI and SDKs,
 * then unzips the Lua modules one after another. It loads localisation and the managers, checks
 * the stored app version and camera permission, and reports progress as a percentage.
 * OnFinishLoading then hides and disposes the view, destroys this object and opens the
 * advertisement window. Until then, Update handles a press-twice-to-quit escape key.
 */
using System;
using System.Collections;
using FairyGUI;
using UnityEngine;
using System.Collections.Generic;
using System.Net.Security;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using Mirenor.TalnoDex.Http;
using LitJson;
using RalviTor.Core;
using RalviTor.AssetBundles;
using Mirenor.DranoTec;
using Mirenor.TalnoDex.I18n;
using Mirenor.Passport;
using Mirenor.TalnoDex;
using UnityEngine.UI;
using Mirenor.TalnoDex.FairyGUIEx;


namespace Mirenor.TalnoDex
{
    public class Loading : MonoBehaviour
    {

        GComponent _loadingView;
        GTextField _loadingText;

        /// <summary>
        /// Returns null for any language other than Chinese or English, and then only the
        /// percentage is shown.
        /// </summary>
        private string _showText
        {
            get
            {
                switch (I18nMgr.language)
                {
                    case Language.Chinese:
                        return "加载中...";
                    case Language.English:
                        return "Loading...";
                }
                return null;
            }
        }

        private void SetProgress(float progress)
        {
            // Progress is a fraction from 0 to 1, truncated to a whole percent; 0.6 becomes
            // Loading...60% in English.
            _loadingText.text = _showText + ((int)(progress * 100)) + "%";
        }

        /// <summary>
        ///  Awake is called when the script instance is being loaded.
        /// </summary>
        private void Awake()
        {

            Application.targetFrameRate = 30;

            _loadingView = GetComponent<UIPanel>().ui;
            _loadingView.SetSize(GRoot.inst.width, GRoot.inst.height);

            _loadingText = _loadingView.GetChild("text").asTextField;

            AddAOSBackKeyListener();
        }

        private  void AddAOSBackKeyListener()
        {
            GameObject androidBackKeyListener = new GameObject("AOSBackKeyListener");
            androidBackKeyListener.AddComponent<AndroidBackKeyListener>();
        }

        /// <summary>
        /// True while the chained UnzipModule calls in Init are running; Init waits on it before
        /// starting Lua.
        /// </summary>
        private bool unzipping;

        /// <summary>
        /// Reads the resource config in the platform's AssetBundles folder under StreamingAssets.
        /// When CheckMd5 fails, it unzips moduleName_Lua.zip into persistentDataPath/Lua using the
        /// MD5 from that config. When CheckMd5 passes, or no MD5 is found, finish gets false and
        /// nothing is unzipped.
        /// </summary>
        public void UnzipModule(string moduleName, System.Action<bool> finish = null)
        {
            UnityEngine.Debug.Log("UnzipModule: " + moduleName);
            var fileName = moduleName+"_Lua.zip";
            var sourceFileDir = null as string;

            sourceFileDir = Application.streamingAssetsPath +
                            "/AssetBundles/" + ABUtility.GetPlatformName() + "/";

            StartCoroutine(ZipManager.Instance.GetResConfigContentByWWW(sourceFileDir, xmlDocument =>
            {

                if (!ZipManager.Instance.CheckMd5(xmlDocument,sourceFileDir + fileName, fileName))
                {
                    // From here on this holds the full zip path, the key the record is kept under.
                    sourceFileDir += fileName;

                    StartCoroutine(ZipManager.Instance.GetMd5(xmlDocument, fileName, (md5) =>
                    {
                        if (md5 != null)
                        {
                            // finish is passed on, so UnzipFileToPath reports the outcome of the
                            // unzip itself.
                            ZipManager.Instance.UnzipFileToPath(sourceFileDir, Application.persistentDataPath + "/Lua", md5,finish);
                        }
                        else
                        {
                            Debug.Log("Loading UnzipModule GetMD5 failed! " + sourceFileDir);
                            finish(false);
                        }
                    }));
                }
                else
                {
                    finish(false);
                }
            }));
        }

        /// <summary>
        /// Start is called on the frame when a script is enabled just before any of the Update methods is called the first time.
        /// </summary>
        private void Start()
        {
            StartCoroutine(Init());
        }

        void InitSDK()
        {
            InitBugly();
            InitUmeng();
            Singleton<RecordVideoMgr>.Instance.Init();
        }
   
        private IEnumerator Init()
        {
            PTMonoSingleton<PTResourceManager>.Instance.Initialize();
            SetProgress(0.1f);
            yield return 0;

            FairyGUIConfig.Init();
            PageMgr.Initialize();
            SetProgress(0.15f);
            yield return 0;
            InitSDK();
            SetProgress(0.2f);
            yield return 0;
            unzipping = true;
            // The modules unzip strictly in order through nested callbacks, and the bool results
            // are not inspected, so each step runs whatever the previous outcome. modou is added
            // only when resources must come from StreamingAssets or local assets are forced.
            UnzipModule("ToLua", (a) =>
            {
                UnzipModule("DranoTec", (v) =>
                {
                    UnzipModule("BookStore", (c) =>
                    {
                        if (PTMonoSingleton<PTResourceManager>.Instance.NeedUnzipFromStreaming|| GlobalData.LoadLocalAssets)
                        {
                            UnzipModule("modou", (e) =>
                            {
                                unzipping = false;
                            });
                        }
                        else
                        {
                            unzipping = false;
                        }
                    });
                });
            });
            
            // Polls once per frame until the last callback clears unzipping, so LuaMain starts
            // only after the final module step has reported.
            while (unzipping)
            {
                yield return 0;
            }

            LuaMain.getInstance();
            SetProgress(0.3f);
            yield return 0;

            I18nMgr.Load();
            SetProgress(0.35f);
            yield return 0;

            Singleton<HssdManager>.Instance.Load();
            SetProgress(0.45f);
            yield return 0;

            SingletonComponent<BookDownloadManager>.Instance.TryCheckDownload();
            SetProgress(0.6f);
            yield return 0;

            Singleton<TaskManager>.Instance.init();
            SetProgress(0.7f);

            SingletonComponent<GuideManager>.Instance.Init();
            Singleton<NotificationManager>.Instance.Load();
            SetProgress(0.8f);
            yield return 0;

            var version = PTUniInterface.GetAppVersion() + "." + PTUniInterface.GetBuildNumOrVersionCode();
            // The stored value is the app version plus the build number; on a first run the
            // default 0.0.1001 is used.
            var savedVersion = PlayerPrefs.GetString("appVersion", "0.0.1001");
            if (version != savedVersion)
            {
                var mainVersion = savedVersion.Substring(0, 5);
                Debug.Log("mainVersion = " + mainVersion);
                if (mainVersion.Equals("2.1.0") || mainVersion.Equals("2.0.0"))
                {
                    SingletonComponent<BookDownloadManager>.Instance.DeleteV210BooksPatch();
                }
                Debug.Log("更新版本号: " + version);
                PlayerPrefs.SetString("appVersion", version);
            }

            if (!PTUniInterface.HasCameraPermission())
            {
                PTUniInterface.GotoCameraPermissionSettingView("未打开摄像头权限", "立即前往", "暂不打开");
            }
            SetProgress(1f);
            yield return StartCoroutine(OnFinishLoading());
            SingletonComponent<VuforiaARHandler>.Instance.SetCameraFrameFormat();

        }

        private void InitBugly()
        {
            BuglyAgent.ConfigDebugMode(false);
            BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
            BuglyAgent.EnableExceptionHandler();
        }

        void InitUmeng()
        {
            Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", "Android");
            Umeng.Analytics.SetLogEnabled(false);
        }

        IEnumerator OnFinishLoading()
        {
            _loadingView.visible = false;
            UGUIContent.Instance.StopTaotaoSpineAnim();
            PageMgr.Instance.FadeSwitch(null);

            // When no passport data is cached, the AR camera is switched on for one frame and off
            // again before loading continues.
            if (!PassportDataMgr.Instance.Cached)
            {
                SingletonComponent<VuforiaARHandler>.Instance.ARCamera.SetActive(true);
                yield return 0;
                SingletonComponent<VuforiaARHandler>.Instance.ARCamera.SetActive(false);
            }
            Input.gyro.enabled = true;
            
            yield return 0;
            // The view is disposed one frame after being hidden. Destroy takes effect at the end
            // of the frame, so the rest of this step still runs.
            _loadingView.Dispose();
            Destroy(this.gameObject);

            string version = PTUniInterface.GetAppVersion() + "." + PTUniInterface.GetBuildNumOrVersionCode();
            Debug.Log("version: " + version);
            // From here on, HTTPS connections made through ServicePointManager are checked by
            // MyRemoteCertificateValidationCallback.
            ServicePointManager.ServerCertificateValidationCallback = MyRemoteCertificateValidationCallback;

            AdvertisementWnd.OpenWnd();


            //作弊函数模块
            RalviTor.PTCheater.PTSingletonComponent<RalviTor.PTCheater.PTCheater>.Instance.Init(811481148);
            // Registers text commands with the cheat module; the second one reboots the game
            // through the control center.
            RalviTor.PTCheater.PTSingletonComponent<RalviTor.PTCheater.PTCheater>.Instance.RegisterCheatFunc("show me the money", () =>
           {
               Debug.LogError("show me the money");
           });
            RalviTor.PTCheater.PTSingletonComponent<RalviTor.PTCheater.PTCheater>.Instance.RegisterCheatFunc("black sheep wall",()=>
            {
                RalviTor.PTControlCenter.PTSingletonComponent<RalviTor.PTControlCenter.PTControlCenter>.Instance.RebootGame();
            });
        }


        /// <summary>
        /// Rejects a name mismatch or a missing certificate outright. For other errors, the chain
        /// must have a non-empty status list, and it passes only if every entry is NoError or
        /// RevocationStatusUnknown. For example, a chain reporting only RevocationStatusUnknown
        /// passes, but one with NotTimeValid does not.
        /// </summary>
        public bool MyRemoteCertificateValidationCallback(System.Object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            bool isOk = true;
            if ((sslPolicyErrors & (SslPolicyErrors.RemoteCertificateNameMismatch | SslPolicyErrors.RemoteCertificateNotAvailable)) != SslPolicyErrors.None)
            {
                return false;
            }
            // If there are errors in the certificate chain, 
            // look at each error to determine the cause.  
            if (sslPolicyErrors != SslPolicyErrors.None)
            {
                if (chain == null || chain.ChainStatus == null || chain.ChainStatus.Length == 0)
                {
                    return false;
                }
                for (int i = 0; i < chain.ChainStatus.Length; i++)
                {
                    X509ChainStatusFlags status = chain.ChainStatus[i].Status;
                    if (status != X509ChainStatusFlags.RevocationStatusUnknown && status != X509ChainStatusFlags.NoError)
                    {
                        isOk = false;
                    }
                }
            }
            return isOk;
        }

        private void Update()
        {
            BackKeyListener();
        }

        /// <summary>
        /// Escape works as a double press. The first press shows a toast and opens a one-second
        /// window that counts down by deltaTime, and a second press inside that window quits. A
        /// mouse press closes the window.
        /// </summary>
        private void BackKeyListener()
        {
            if (clickEscape > 0)
            {
                clickEscape -= Time.deltaTime;
                clickEscape = Mathf.Max(clickEscape, 0);
            }

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (clickEscape > 0)
                {
                    UnityEngine.Application.Quit();
                }

                // Only an expired window shows the toast and restarts it; the 0.01 tolerance
                // treats a near-zero float as expired.
                if (System.Math.Abs(clickEscape) < 0.01)
                {
                    FairyGUIUtils.ShowToast(I18nMgr.Localized("Click_Again_Exit"));

                    clickEscape = 1;
                }
            }
            else if (Input.GetMouseButtonDown(0))
            {
                clickEscape = 0;
            }
        }

        /// <summary>
        /// Seconds left in the exit window, or 0 when no window is open.
        /// </summary>
        float clickEscape = 0f;
    }
}

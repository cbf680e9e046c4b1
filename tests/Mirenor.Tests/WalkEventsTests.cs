using System;
using FairyGUI;
using Mirenor.Passport;
using Mirenor.TalnoDex;
using Mirenor.TalnoDex.Hssd;
using UnityEngine;
using Xunit;

namespace Mirenor.Tests
{
    /// <summary>
    /// The event pairs whose sender and listeners use different id holders, each
    /// driven from the program's start by the real sender and seen in the real listener's effect.
    /// </summary>
    public class WalkEventsTests
    {
        static GObject Find(string path)
        {
            return GRoot.inst.FindByPath(path);
        }

        static void Do(string line)
        {
            string said = MirenorHost.Player.Do(line);
            Assert.False(said.Contains("[host]"), said);
        }

        /// <summary>The program from its start, on a device with no session and the intro seen.</summary>
        static void StartAsNewDevice()
        {
            Assert.NotNull(TestEnv.Server);
            PassportDataMgr.Instance.CleanCache();
            IntroPage.SetIntroPageShowed();
            // A new run of the app: its once-a-run gift check is due again.
            typeof(UserInformationDataMgr).GetField("GiftChecked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(Singleton<UserInformationDataMgr>.Instance, false);
            // The AR targets ask for VuforiaARHandler as they are destroyed: they go first, while it
            // is there (in the reset's teardown they could make a blank one that outlives it).
            foreach (TrackableEventHandler target in UnityEngine.Object.FindObjectsOfType<TrackableEventHandler>())
                UnityEngine.Object.DestroyImmediate(target.gameObject);
            EngineHost.Reset();
            MirenorHost.Player.Start();
            Assert.True(PassportDataMgr.Instance.Cached, "no guest session");
        }

        [Fact]
        public void ALoginReachesTheListenersOfBothLoginEventNames()
        {
            StartAsNewDevice();
            // MainPage's guest login sends GlobalEventId.LOGIN_CHANGED; MainPage (6001) marks the
            // unpublished book, and the book check Loading left waiting on 6001 made the downloaders.
            Assert.Equal(2, Find("book3.tag").asCom.GetController("controller").selectedIndex);
            Assert.NotNull(GameObject.Find(typeof(BookDownloader) + "_B1"));

            // The login panel sends 6001; TaskManager (LOGIN_CHANGED) rebuilds the user's tasks.
            object tasks = Singleton<TaskManager>.Instance.getSignInTask();
            Task guests = ((System.Collections.Generic.Dictionary<int, Task>)typeof(TaskManager).GetField("_tasks", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .GetValue(Singleton<TaskManager>.Instance))[14];
            Do("click MainPage.btn_personCenter");
            App.Register("secret4");
            App.Login("secret4");
            Assert.NotSame(tasks, Singleton<TaskManager>.Instance.getSignInTask());
            // The guest's tasks no longer count: task 14 counts shared photos (event 1007).
            string progress = guests.Serialize();
            GlobalEvent.Instance.Dispatch(1007);
            Assert.Equal(progress, guests.Serialize());
            Assert.False(PassportDataMgr.Instance.Data.Tmp);
            // Job 20: the closed panel hands over to CompleteInformationPage.OpenWnd, whose form is
            // never shown (IsCompleted is always true): it shows MainPage and the new user's gifts.
            Assert.True(EngineHost.RunUntil(() => PageMgr.Instance.GetPage<GiftNoticeWnd>() != null, 300), GRoot.inst.DumpTree());
            Assert.Null(PageMgr.Instance.GetPage<CompleteInformationPage>());
            Assert.True(Find("MainPage").onStage);
            PageMgr.Instance.RemovePage<GiftNoticeWnd>();
        }

        /// <summary>Scrolls the shelf until the book is centred, as a finger would.</summary>
        static void Centre(int bookId)
        {
            GList list = Find("book_list").asList;
            GObject cell = Find("book" + bookId).parent;
            Do("scroll book_list " + (cell.x + cell.width / 2 - list.viewWidth / 2));
            Assert.Equal(bookId, Singleton<BookManager>.Instance.CurBookID);
        }

        [Fact]
        public void ABookDownloadsProgressFailureAndEndReachTheBookPage()
        {
            StartAsNewDevice();
            SingletonComponent<BookDownloadManager>.Instance.DeleteBook(2);
            Centre(2);
            Do("click book2");
            Do("click button_download");
            Assert.Null(GRoot.inst.Click("TipsPanel.confirm_btn"));
            GObject percent = Find("book_detail.download_comp.percent");
            // BookDownloader sends 7001, 7002 and 7003; the page listens to GlobalEventHelper.Event.
            Assert.True(EngineHost.RunUntil(() => percent.text != "0%", 300), "no progress shown");
            try
            {
                Application.internetReachability = NetworkReachability.NotReachable;
                Assert.True(EngineHost.RunUntil(() => Find("button_download").visible, 300), "no failure shown");
                Assert.False(percent.parent.visible);
            }
            finally
            {
                Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            }
            Do("click button_download");
            Do("click TipsPanel.confirm_btn");
            Assert.True(Find("button_delete").visible);
            Assert.False(percent.parent.visible);
            Assert.True(SingletonComponent<BookDownloadManager>.Instance.IsBookDownloaded(2));
        }

        /// <summary>Waits for the AR scene's tracker and the target's handler, then reports it found.</summary>
        static void Found(string target)
        {
            Assert.True(EngineHost.RunUntil(() => Vuforia.TrackerManager.Instance.GetTracker<Vuforia.ObjectTracker>().IsActive
                && GameObject.Find(target) != null && GameObject.Find(target).GetComponent<TrackableEventHandler>() != null, 300), "tracking did not start");
            EngineHost.RunFrames(2);
            Assert.True(Vuforia.TrackerManager.Instance.SetTargetFound(target, true));
        }

        [Fact]
        public void ADownloadAndAModelLoadReachTheARPageThroughItsOwnEventNames()
        {
            StartAsNewDevice();
            SingletonComponent<BookDownloadManager>.Instance.DeleteBook(1);
            PlayerPrefs.SetInt("show_ar_tip", 1);
            Centre(1);
            Do("click book1");
            Do("click button_download");
            // The book downloads while the user goes on to AR and finds a page of it.
            Assert.Null(GRoot.inst.Click("TipsPanel.confirm_btn"));
            Assert.Null(GRoot.inst.Click("button_openAR"));
            Found("B1_P1");
            Assert.True(ARPage.IsDownLoading());
            // BookDownloader sends 7001 and 7003; the AR page listens to DownloadEvent.
            GObject text = Find("ARPage.loading.text"), refresh = Find("ARPage.button_refresh");
            string shown = text.text;
            Assert.True(EngineHost.RunUntil(() => text.text != shown, 300), "no progress shown");
            try
            {
                Application.internetReachability = NetworkReachability.NotReachable;
                Assert.True(EngineHost.RunUntil(() => !ARPage.IsDownLoading(), 300), "no failure shown");
                Assert.False(Find("ARPage.loading").visible);
            }
            finally
            {
                Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            }
            Found("B1_P1");
            Assert.True(EngineHost.RunUntil(() => !ARPage.IsDownLoading(), 900), "page not downloaded");

            // The target's handler sends LOADING_TARGET_MODEL_RESOURCE around the model's load;
            // the page (GlobalEventID.AR_STORYSCENE_LOAD) locks its refresh button meanwhile.
            Found("B1_P1");
            Assert.False(refresh.touchable);
            Transform target = GameObject.Find("B1_P1").transform;
            Assert.True(EngineHost.RunUntil(() => target.Find("page1") != null && target.Find("page1").gameObject.activeSelf, 300), "model not shown");
            Assert.True(EngineHost.RunUntil(() => refresh.touchable, 300), "refresh still locked");
            PageMgr.Instance.GetPage<ARPage>().Back();
        }

        [Fact]
        public void AnAnsweredCodeResumesTheQRScannerThroughItsOwnEventName()
        {
            StartAsNewDevice();
            PlayerPrefs.DeleteKey("new_qrcode_identifie2");
            PlayerPrefs.SetInt("show_ar_tip", 1);
            Centre(2);
            Do("click MainPage.button_ar");
            Found("B2_P2");
            Assert.Null(GRoot.inst.Click("TipsPanel.confirm_btn"));
            Assert.Null(GRoot.inst.Click("QRCodeVerifyTipsPanel.verify_btn"));
            var bits = new ZXing.QrCode.QRCodeWriter().encode("MIRENOR-B2-0002", ZXing.BarcodeFormat.QR_CODE, 120, 120);
            byte[] gray = new byte[120 * 120];
            for (int i = 0; i < gray.Length; i++)
                gray[i] = bits[i % 120, i / 120] ? (byte)0 : (byte)255;
            // The scanner stops after each read; QRCodeScanner answers the code (codeInfo refuses
            // it) and sends 700003, which VuforiaQRCode hears as EVENT_QR_CODE_RESUME_SCANNER.
            var answers = new System.Collections.Generic.HashSet<GObject>();
            Vuforia.CameraDevice.Instance.SetCameraFrame(gray, 120, 120);
            try
            {
                Assert.True(EngineHost.RunUntil(() =>
                {
                    for (int i = 0; i < GRoot.inst.numChildren; i++)
                    {
                        GComponent toast = GRoot.inst.GetChildAt(i) as GComponent;
                        if (toast != null && toast.name == "Toast" && toast.GetChild("title").text == LocalLanguage.SOURCE_NOT_FOUND)
                            answers.Add(toast);
                    }
                    return answers.Count == 2;
                }, 600), answers.Count + " code(s) read");
            }
            finally
            {
                Vuforia.CameraDevice.Instance.SetCameraFrame(null, 0, 0);
            }
            Do("click QRCodeScanner.back_btn");
            PageMgr.Instance.GetPage<ARPage>().Back();
        }

        [Fact]
        public void TheStartInstallsACertificateCheckThatRefusesAWrongNameOrNoCertificate()
        {
            System.Net.ServicePointManager.ServerCertificateValidationCallback = null;
            StartAsNewDevice();
            var check = System.Net.ServicePointManager.ServerCertificateValidationCallback;
            Assert.Equal(typeof(Loading), check.Method.DeclaringType);
            var request = new System.Security.Cryptography.X509Certificates.CertificateRequest("CN=127.0.0.1",
                System.Security.Cryptography.RSA.Create(2048), System.Security.Cryptography.HashAlgorithmName.SHA256,
                System.Security.Cryptography.RSASignaturePadding.Pkcs1);
            var cert = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
            var chain = new System.Security.Cryptography.X509Certificates.X509Chain();
            chain.ChainPolicy.RevocationMode = System.Security.Cryptography.X509Certificates.X509RevocationMode.NoCheck;
            chain.Build(cert);
            Assert.True(check(null, cert, chain, System.Net.Security.SslPolicyErrors.None));
            Assert.False(check(null, cert, chain, System.Net.Security.SslPolicyErrors.RemoteCertificateNameMismatch));
            Assert.False(check(null, null, null, System.Net.Security.SslPolicyErrors.RemoteCertificateNotAvailable));
            // A self-signed certificate's chain ends in an untrusted root.
            Assert.False(check(null, cert, chain, System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors));
        }
    }
}

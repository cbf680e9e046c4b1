using System;
using FairyGUI;
using Mirenor.TalnoDex;
using Mirenor.TalnoDex.Hssd;
using UnityEngine;
using Vuforia;
using cn.sharesdk.unity3d;
using Xunit;

namespace Mirenor.Tests
{
    public class ARTests : IDisposable
    {
        // Each test leaves nothing open: a pending prompt is answered, the AR page left by its back.
        public void Dispose()
        {
            for (int i = 0; i < 5; i++)
                if (GRoot.inst.Click("TipsPanel.cancel_btn") != null && GRoot.inst.Click("ConfirmTipsPanel.confirm_btn") != null)
                    break;
            if (PageMgr.Instance != null && PageMgr.Instance.GetPage<ARPage>() != null)
                PageMgr.Instance.GetPage<ARPage>().Back();
            EngineHost.RunFrames(30);
        }

        // The app as the player starts it (host/: splash, hot update, Loading, main page), unless
        // it already runs with the AR objects of its main scene. ARTests runs it at least once.
        static void Boot()
        {
            Assert.NotNull(TestEnv.Server); // the run's data folder and server stand-in
            VuforiaARHandler ar = UnityEngine.Object.FindObjectOfType<VuforiaARHandler>();
            if (!s_started || PageMgr.Instance == null || ar == null || ar.ARCamera == null)
            {
                if (PageMgr.Instance != null)
                    PageMgr.Instance.Dispose(); // the pages drop their event listeners first
                EngineHost.Reset();
                MirenorHost.Player.Start();
                Assert.NotNull(PageMgr.Instance);
            }
            s_started = true;
        }

        static bool s_started;

        // Frames to wait for the server: the app sends one queued request a frame, and earlier
        // tests may have left many requests queued.
        const int Net = 3000;

        // A session (the bookstore answers only a live uid and token) and the AR scene of one book,
        // opened as the main page opens it (the books' target data sets ship with the app and are
        // copied on the first run).
        static ARPage OpenAR(int bookId, PageComponentType type = PageComponentType.ARPage_Normal)
        {
            Boot();
            if (!Mirenor.Passport.PassportDataMgr.Instance.Cached)
            {
                Singleton<UserInformationDataMgr>.Instance.VisitorLogin();
                Assert.True(EngineHost.RunUntil(() => Mirenor.Passport.PassportDataMgr.Instance.Cached, Net), "no visitor session");
                EngineHost.RunFrames(60);
            }
            if (PageMgr.Instance.GetPage<ARPage>() != null)
                PageMgr.Instance.CloseARScene();
            // A found target is ignored while a prompt is up; one that an earlier test left behind
            // (and a restart took off the screen) is dropped.
            if (GRoot.inst.FindByPath("TipsPanel") == null && GRoot.inst.FindByPath("ConfirmTipsPanel") == null)
                typeof(TrackableEventHandler).GetField("_isConfirmPanelShow", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
            PlayerPrefs.SetInt("show_ar_tip", 1);
            Singleton<BookManager>.Instance.CurBookID = bookId;
            PageMgr.Instance.OpenARScene(() => { }, true, type);
            ARPage page = PageMgr.Instance.GetPage<ARPage>();
            Assert.NotNull(page);
            string target = Singleton<HssdManager>.Instance.Data.Arpages[Singleton<HssdManager>.Instance.getBookSDByBookId(bookId).ArPages[0]].ArTaget;
            Assert.True(EngineHost.RunUntil(() => TrackerManager.Instance.GetTracker<ObjectTracker>().IsActive && Handler(target) != null, 300), "tracking did not start");
            return page;
        }

        static TrackableEventHandler Handler(string target)
        {
            GameObject go = GameObject.Find(target);
            return go == null ? null : go.GetComponent<TrackableEventHandler>();
        }

        static bool Found(string target, bool found)
        {
            return TrackerManager.Instance.SetTargetFound(target, found);
        }

        static GObject CaptureButton()
        {
            return GRoot.inst.FindByPath("ARPage.arpage_normal.button_capture_bottom");
        }

        [Fact]
        public void ATrialPageFoundDownloadsItsBundlesAndShowsItsModelUntilLost()
        {
            Boot();
            SingletonComponent<BookDownloadManager>.Instance.DeleteBook(1);
            OpenAR(1);
            var downloads = SingletonComponent<BookDownloadManager>.Instance;
            Assert.False(CaptureButton().visible);

            Assert.True(Found("B1_P1", true));
            Assert.True(ARPage.IsDownLoading());
            Assert.True(EngineHost.RunUntil(() => downloads.IsPageDownloaded(1) && !ARPage.IsDownLoading(), Net), "page not downloaded");
            string bookDir = Application.persistentDataPath + "/AssetBundles/Android/books/B1/";
            Assert.True(System.IO.File.Exists(bookDir + "b1_p1"));
            Assert.False(System.IO.File.Exists(bookDir + "b1_p2"));
            Assert.False(downloads.IsBookDownloaded(1));

            EngineHost.RunFrames(2);
            Assert.True(Found("B1_P1", true));
            Transform target = GameObject.Find("B1_P1").transform;
            Assert.True(EngineHost.RunUntil(() => target.Find("page1") != null && target.Find("page1").gameObject.activeSelf, 300), "model not shown");
            Assert.True(CaptureButton().visible);

            Assert.True(Found("B1_P1", false));
            Assert.True(EngineHost.RunUntil(() => target.Find("page1") == null, 30), "model not freed");
            Assert.False(CaptureButton().visible);
        }

        [Fact]
        public void AFullBookFoundAsksForActivationAndACodeReadFromTheCameraIsRefusedByCodeInfo()
        {
            Boot();
            PlayerPrefs.DeleteKey("new_qrcode_identifie2");
            OpenAR(2);
            Assert.True(Found("B2_P2", true));
            Assert.Equal(LocalLanguage.ActiveBookTitle, GRoot.inst.FindByPath("TipsPanel.title").text);
            Assert.Null(GRoot.inst.Click("TipsPanel.confirm_btn"));
            Assert.Null(GRoot.inst.Click("QRCodeVerifyTipsPanel.verify_btn"));
            EngineHost.RunFrames(2);
            Assert.NotNull(PageMgr.Instance.GetPage<QRCodeScanner>());
            Assert.False(PageMgr.Instance.GetPage<ARPage>().root.visible);

            var bits = new ZXing.QrCode.QRCodeWriter().encode("MIRENOR-B2-0001", ZXing.BarcodeFormat.QR_CODE, 120, 120);
            byte[] gray = new byte[120 * 120];
            for (int y = 0; y < 120; y++)
                for (int x = 0; x < 120; x++)
                    gray[y * 120 + x] = bits[x, y] ? (byte)0 : (byte)255;
            CameraDevice.Instance.SetCameraFrame(gray, 120, 120);
            // codeInfo answers 10002 for any code; the scanner shows its text and scans on.
            Assert.True(EngineHost.RunUntil(() => GRoot.inst.FindByPath("Toast.title") != null && GRoot.inst.FindByPath("Toast.title").text == LocalLanguage.SOURCE_NOT_FOUND, Net), "no answer to the scanned code");
            CameraDevice.Instance.SetCameraFrame(null, 0, 0);
            Assert.Null(PageMgr.Instance.GetPage<QRCodeBindDeviceTipsPanel>());
            Assert.False(QRCodeData.BookIsBindQRCode(2));

            Assert.Null(GRoot.inst.Click("QRCodeScanner.back_btn"));
            EngineHost.RunFrames(2);
            Assert.Null(PageMgr.Instance.GetPage<QRCodeScanner>());
            Assert.Null(VuforiaARHandler.Instance.ARCamera.GetComponent<VuforiaQRCode>());
            Assert.True(PageMgr.Instance.GetPage<ARPage>().root.visible);
        }

        [Fact]
        public void ATargetOfAnUnpublishedBookIsIgnored()
        {
            OpenAR(3);
            Assert.Null(GRoot.inst.FindByPath("TipsPanel"));
            Assert.True(Found("B3_P1", true));
            EngineHost.RunFrames(30);
            Assert.Null(GRoot.inst.FindByPath("TipsPanel"));
            Assert.False(ARPage.IsDownLoading());
            Assert.Equal(0, GameObject.Find("B3_P1").transform.childCount);
            Assert.False(CaptureButton().visible);
            Found("B3_P1", false);
        }

        // The trial page's model on its target (downloading the page first if needed).
        static Transform ShowTrialModel(out ARPage page)
        {
            page = OpenAR(1);
            Transform target = GameObject.Find("B1_P1").transform;
            Found("B1_P1", true);
            Assert.True(EngineHost.RunUntil(() => !ARPage.IsDownLoading(), Net), "page not downloaded");
            EngineHost.RunFrames(2);
            Found("B1_P1", true);
            Assert.True(EngineHost.RunUntil(() => target.Find("page1") != null && target.Find("page1").gameObject.activeSelf, 300), "model not shown");
            return target.Find("page1");
        }

        [Fact]
        public void APhotoCapturedIsSavedToTheAlbumAndSharedThroughTheShareSDK()
        {
            ARPage page;
            ShowTrialModel(out page);
            // The app writes the album photo to this fixed device path; what the test adds there it removes.
            string album = "/mnt/sdcard/DCIM/Camera";
            bool hadAlbum = System.IO.Directory.Exists(album);
            var before = new System.Collections.Generic.List<string>(System.IO.Directory.Exists(album) ? System.IO.Directory.GetFiles(album) : new string[0]);
            Assert.Null(GRoot.inst.Click("button_capture_bottom"));
            Assert.True(EngineHost.RunUntil(() => PageMgr.Instance.GetPage<CapturePage>() != null, 30));
            Assert.False(page.root.visible);
            Assert.NotNull(PageMgr.Instance.GetPage<CapturePage>().ScreenShot);
            Assert.Null(GRoot.inst.Click("CapturePanel.capture_photo.button_confirm"));
            var saved = new System.Collections.Generic.List<string>(System.IO.Directory.GetFiles(album));
            saved.RemoveAll(before.Contains);
            Assert.Single(saved);
            Assert.StartsWith("IMG_", System.IO.Path.GetFileName(saved[0]));
            System.IO.File.Delete(saved[0]);
            for (string dir = album; !hadAlbum && dir != "/mnt" && System.IO.Directory.GetFileSystemEntries(dir).Length == 0; dir = System.IO.Path.GetDirectoryName(dir))
                System.IO.Directory.Delete(dir);
            Assert.Equal(LocalLanguage.SAVE_PHOTO_SUCCESS, GRoot.inst.FindByPath("ConfirmTipsPanel.title").text);
            Assert.Null(GRoot.inst.Click("ConfirmTipsPanel.confirm_btn"));
            Assert.Null(PageMgr.Instance.GetPage<CapturePage>());
            Assert.True(page.root.visible);

            Assert.Null(GRoot.inst.Click("button_capture_bottom"));
            Assert.True(EngineHost.RunUntil(() => PageMgr.Instance.GetPage<CapturePage>() != null, 30));
            Assert.Null(GRoot.inst.Click("CapturePanel.capture_photo.button_share"));
            Assert.Null(GRoot.inst.Click("CapturePanel.capture_photo.dialog_share.button_wechat"));
            string shared = Application.persistentDataPath + "/SharePicture/Screenshot.png";
            Assert.Equal(PageMgr.Instance.GetPage<CapturePage>().ScreenShot.EncodeToJPG(), System.IO.File.ReadAllBytes(shared));
            // Without WeChat on the device the app says so and hands nothing over; with it, the
            // shared file goes to the share SDK and the share task event (1007) is raised.
            Assert.Equal(LocalLanguage.SHARE_NOT_INSTALL_WECHAT, GRoot.inst.FindByPath("ConfirmTipsPanel.title").text);
            Assert.Null(GRoot.inst.Click("ConfirmTipsPanel.confirm_btn"));
            ShareSDK.LastShared = null;
            bool taskEvent = false;
            Action<object> onShared = o => taskEvent = true;
            GlobalEvent.Instance.AddListener(1007, onShared);
            ShareSDK.InstalledClients.Add(PlatformType.WeChat);
            try
            {
                Assert.Null(GRoot.inst.Click("CapturePanel.capture_photo.dialog_share.button_wechat"));
            }
            finally
            {
                ShareSDK.InstalledClients.Remove(PlatformType.WeChat);
                GlobalEvent.Instance.RemoveListener(1007, onShared);
            }
            Assert.Equal(shared, ShareSDK.LastShared.ImagePath);
            Assert.True(taskEvent);
            Assert.Null(GRoot.inst.Click("CapturePanel.capture_photo.button_close"));
            Assert.True(page.root.visible);
        }

        [Fact]
        public void TheStaticCameraNodeIsResetOnlyByItsOwnTarget()
        {
            ARPage page;
            ShowTrialModel(out page);
            // A retained model's fixed camera node, on the scanned page (B1_P1).
            GameObject node = new GameObject("fixedCameraNode");
            node.transform.localPosition = new Vector3(0, 0, -5);
            node.AddComponent<AdjustStaticARCameraTransform>();
            Transform camera = VuforiaARHandler.Instance.ARCamera.transform;
            Assert.Equal(new Vector3(0, 0, -5), camera.position);
            var drag = new Gesture { swipeVector = new Vector2(90, 0), touchCount = 1 };
            EasyTouch.Raise("On_Drag", drag);
            Assert.Equal(new Vector3(0, 0, -5), node.transform.localPosition);

            // Lost, a drag orbits the node and the camera follows it.
            Assert.True(Found("B1_P1", false));
            EasyTouch.Raise("On_Drag", drag);
            Vector3 orbited = node.transform.localPosition;
            Assert.NotEqual(new Vector3(0, 0, -5), orbited);
            Assert.Equal(orbited, camera.position);
            GlobalEvent.Instance.Dispatch((int)EGlobalEvent.TrackableFound, "B4_P1");
            Assert.Equal(orbited, node.transform.localPosition);

            Assert.True(Found("B1_P1", true));
            Assert.Equal(new Vector3(0, 0, -5), node.transform.localPosition);
            UnityEngine.Object.Destroy(node);
        }

        [Fact]
        public void AUVCaptureIsSavedAsACardThatTheGalleryLists()
        {
            Boot();
            SingletonComponent<BookDownloadManager>.Instance.DeleteBook(4);
            ARPage page = OpenAR(4, PageComponentType.ARPage_GetUV);
            // B4_P1 is the book's trial page: found, it downloads; found again, it loads.
            Assert.True(Found("B4_P1", true));
            Assert.True(EngineHost.RunUntil(() => SingletonComponent<BookDownloadManager>.Instance.IsPageDownloaded(7) && !ARPage.IsDownLoading(), Net), "page not downloaded");
            EngineHost.RunFrames(2);
            Assert.True(Found("B4_P1", true));
            Transform target = GameObject.Find("B4_P1").transform;
            Assert.True(EngineHost.RunUntil(() => target.Find("page1") != null && target.Find("page1").gameObject.activeSelf, 300), "model not shown");
            GlobalEvent.Instance.Dispatch(MsgProtocal.UV_CaptureSuccess, 1);
            Assert.Null(GRoot.inst.Click("arpage_uv.button_get_uv"));
            Assert.True(EngineHost.RunUntil(() => PageMgr.Instance.GetPage<CapturePage>() != null, 30));
            // On the first time, the photo studio guide lifts the OK button onto its overlay.
            bool guided = GRoot.inst.FindByPath("CapturePanel.capture_uv.button_confirm") == null;
            Assert.Null(GRoot.inst.Click(guided ? "GuidePage.button_confirm" : "CapturePanel.capture_uv.button_confirm"));
            EngineHost.RunFrames(2);
            Assert.Null(PageMgr.Instance.GetPage<CapturePage>());
            GRoot.inst.Click("TipsPanel.cancel_btn"); // book 4's "saved, go to the gallery?" (not after the creation scene)

            // The gallery of the scanned role, as "go to the gallery" opens it.
            int role = Singleton<GalleryManager>.Instance.CurRoleID;
            var hssd = Singleton<HssdManager>.Instance;
            Assert.Equal(hssd.Data.Roles[hssd.Data.Arpages[hssd.getBookSDByBookId(4).ArPages[0]].Role].RoleId, role);
            page.Back();
            Singleton<GalleryManager>.Instance.PageMaxImageNum = 4;
            GalleryPage gallery = PageMgr.Instance.ShowPage<GalleryPage>("Gallery", "CardsPanel_ARPS", PageShowType.Normal);
            EngineHost.RunFrames(5);
            GList list = GRoot.inst.FindByPath("CardsPanel_ARPS.card_list").asList;
            var cards = new System.Collections.Generic.List<CardItem>();
            for (int i = 0; i < list.numChildren; i++)
            {
                CardItem item = list.GetChildAt(i).displayObject.gameObject.GetComponent<CardItem>();
                if (item.clientInfo != null && item.clientInfo._imageType == GalleryImageInfo.ImageType.NORMAL)
                    cards.Add(item);
            }
            CardItem card = Assert.Single(cards);
            Assert.Equal(4, card.clientInfo.bookID);
            Assert.Equal(role, card.clientInfo.roleID);
            Assert.True(System.IO.File.Exists(ResPathsDefine.PersonalGalleryImageFilePath + card.clientInfo.imageName));

            // Uploaded (as the card's AR preview uploads it), the card is listed on the network tab,
            // where a like is counted by the server.
            bool? uploaded = null;
            Singleton<GalleryManager>.Instance.UploadImage(card.clientInfo, ok => uploaded = ok);
            Assert.True(TestEnv.RunUntilInTime(() => uploaded != null, 60) && uploaded.Value, "card not uploaded");
            int id = card.clientInfo.networkInfo.id;
            Assert.Null(GRoot.inst.Click("CardsPanel_ARPS.top.gallery_tab.button"));
            // Newest first: the card is the first of the role's network cards.
            Assert.True(EngineHost.RunUntil(() => list.numChildren > 0 && list.GetChildAt(0).displayObject.gameObject.GetComponent<CardItem>().networkInfo != null, Net), "network card not listed");
            Assert.Equal(id, list.GetChildAt(0).displayObject.gameObject.GetComponent<CardItem>().networkInfo.id);
            EngineHost.RunFrames(10); // the list takes input 0.2 s after it is filled
            Assert.Null(GRoot.inst.Click("CardsPanel_ARPS.card_list.0.upvote_btn"));
            Assert.True(EngineHost.RunUntil(() => GRoot.inst.FindByPath("CardsPanel_ARPS.card_list.0.upvote_sum").text == "1", Net), "like not counted");
            var session = Mirenor.Passport.PassportDataMgr.Instance.Data;
            string reply = TestEnv.Post("/bookstore/bookstore/getGallery", "uid=" + session.UId + "&token=" + Uri.EscapeDataString(session.Token) + "&gallery_id=" + id);
            LitJson.JsonData data = LitJson.JsonMapper.ToObject(reply)["data"];
            Assert.Equal(1, (int)data["thumbs_up"]);
            Assert.True((bool)data["has_thumbs_up"]);
            PageMgr.Instance.RemovePage(gallery);
        }
    }
}

/*
 * Drives the app from its launch through MirenorHost's input lines and checks book 4's photo
 * studio. It covers the book's download and deletion, cards saved and listed in the personal and
 * online galleries, and the preview before the gyroscope-turned AR camera with its upload, like,
 * report and apply. It also covers the guide pages and their save files, the creation scene's
 * orientation, the book Lua search path, the shelf characters' gyroscope motion and the AR
 * camera's field of view. Each test restarts the app with StartToBook4. Dispose deletes the cards
 * recorded in made, zeroes the gyroscope and restores a 1080 by 1920 screen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DranoTec;
using FairyGUI;
using Mirenor.TalnoDex;
using Mirenor.TalnoDex.FairyGUIEx;
using UnityEngine;
using Xunit;

namespace Mirenor.Tests
{
    /// <summary>
    /// Book 4's photo studio and what hangs off it (jobs 38, 39, 41, 46, 48, 61, 65, 67), walked from
    /// the app's start through the host's input lines. The cards made here are of role 403, which the
    /// AR tests do not scan; each test deletes the local cards it made.
    /// </summary>
    public class WalkGalleryTests : IDisposable
    {
        /// <summary>
        /// Every card is saved for this role id. Photo cell 2 opens that role's gallery, as the
        /// check of CurRoleID after the click shows.
        /// </summary>
        const int Role = 403;
        /// <summary>
        /// ListedCard adds each card it finds here. A test that deletes its own card clears the
        /// list, so Dispose does not delete it a second time.
        /// </summary>
        readonly List<GalleryImageInfo> made = new List<GalleryImageInfo>();

        /// <summary>
        /// xUnit calls this after each test on that test's own instance, whether or not an
        /// assertion failed. So the gyroscope readings and screen size a test sets are undone
        /// before the next one starts.
        /// </summary>
        public void Dispose()
        {
            // DeleteImage gets no callback, so the loop does not wait for any deletion to finish.
            foreach (GalleryImageInfo info in made)
                Singleton<GalleryManager>.Instance.DeleteImage(info, null);
            Input.gyro.attitude = Quaternion.identity;
            Input.gyro.rotationRate = Vector3.zero;
            EngineHost.SetScreen(1080, 1920);
        }

        /// <summary>
        /// Sends one input line to the host and returns its reply. The test fails as soon as the
        /// reply contains the host's refusal text, so a click on a path the host cannot act on
        /// stops the test there.
        /// </summary>
        static string Do(string line)
        {
            string output = MirenorHost.Player.Do(line);
            Assert.DoesNotContain("[host] refused", output);
            return output;
        }

        static GObject Find(string path) { return GRoot.inst.FindByPath(path); }

        // A button a guide step lifted onto the guide page is clicked there.
        static void ClickGuided(string page, string button)
        {
            // While a guide shows, the button sits under GuidePage and the page's own path finds
            // nothing. The guide test checks exactly that for button_ar. The click therefore goes
            // to whichever parent holds the button.
            Do("click " + (Find("GuidePage." + button) != null ? "GuidePage." : page + ".") + button);
        }

        // The app from its start to the main page with book 4 centred.
        static void StartToBook4()
        {
            Assert.NotNull(TestEnv.Server);
            // Reset and then Start replay a launch. Files written to the persistent folder stay in
            // place, which the guide test relies on when it restarts mid-test.
            EngineHost.Reset();
            MirenorHost.Player.Start();
            // The intro page shows only on some runs and is closed when present.
            if (Find("IntroPageCN") != null)
                Do("click IntroPageCN.btn_close");
            // The shelf offsets in this file step 504 per cell: 216 centres book 2, 1224 book 4,
            // and 1728 the shop cell after it. The assertion confirms the scroll made book 4
            // current.
            Do("scroll book_list 1224");
            Assert.Equal(4, Singleton<BookManager>.Instance.CurBookID);
        }

        /// <summary>
        /// With downloaded false, the book is deleted first, so the studio opens in its
        /// not-downloaded state. With true, the book is downloaded through the studio's own button
        /// and confirm dialog, but only if it is missing. That wait allows up to 900 frames, then 5
        /// more before the page is read.
        /// </summary>
        static PhotoStudioPage OpenStudio(bool downloaded)
        {
            if (!downloaded)
                SingletonComponent<BookDownloadManager>.Instance.DeleteBook(4);
            Do("click book4");
            Assert.NotNull(PageMgr.Instance.GetPage<PhotoStudioPage>());
            if (downloaded && !SingletonComponent<BookDownloadManager>.Instance.IsBookDownloaded(4))
            {
                Do("click PhotoStudioPage.button_download");
                Do("click TipsPanel.confirm_btn");
                Assert.True(EngineHost.RunUntil(() => SingletonComponent<BookDownloadManager>.Instance.IsBookDownloaded(4), 900), "book 4 not downloaded");
                EngineHost.RunFrames(5);
            }
            return PageMgr.Instance.GetPage<PhotoStudioPage>();
        }

        // A coloured card of the role, as the UV capture saves it; its file name.
        static string SaveCard()
        {
            // The new card's file name is found by comparing the gallery folder's listing before
            // and after SaveImageFile. The random red value gives each card saved in a test
            // different pixels.
            var before = new HashSet<string>(Directory.GetFiles(ResPathsDefine.PersonalGalleryImageFilePath));
            Texture2D texture = new Texture2D(8, 8);
            texture.SetPixel(1, 1, new Color(UnityEngine.Random.value, 0.5f, 0.5f));
            Singleton<GalleryManager>.Instance.SaveImageFile(texture, 4, Role);
            foreach (string file in Directory.GetFiles(ResPathsDefine.PersonalGalleryImageFilePath))
                if (!before.Contains(file))
                    return Path.GetFileName(file);
            // Thrown when the folder gained no new file.
            throw new Exception("card not saved");
        }

        // The listed card of that file (remembered, to be deleted after the test).
        GalleryImageInfo ListedCard(string file, out int index)
        {
            // Finds the card by file name in the open CardsPanel_ARPS list and returns the
            // CardItem's clientInfo at that index. The index is passed out so the test can click
            // that cell. The card joins made before any later assertion, so it is deleted even if
            // the test fails afterwards.
            index = CardIndex(c => c.clientInfo != null && c.clientInfo.imageName == file);
            Assert.True(index >= 0, "card not in the gallery");
            GalleryImageInfo info = Find("CardsPanel_ARPS.card_list").asList.GetChildAt(index).displayObject.gameObject.GetComponent<CardItem>().clientInfo;
            made.Add(info);
            return info;
        }

        /// <summary>
        /// A linear scan of the list's children that skips cells without a CardItem and returns -1
        /// when no card matches. The matchers test clientInfo or networkInfo for null before
        /// reading from them.
        /// </summary>
        static int CardIndex(Func<CardItem, bool> match)
        {
            GList list = Find("CardsPanel_ARPS.card_list").asList;
            for (int i = 0; i < list.numChildren; i++)
            {
                CardItem item = list.GetChildAt(i).displayObject.gameObject.GetComponent<CardItem>();
                if (item != null && match(item))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Returns the selected page name of the component's "controller". The tests read button
        /// sets from it, such as "normal", "delete exchange" and "no report no exchange".
        /// </summary>
        static string Page(string com)
        {
            return Find("ArCameraPage." + com).asCom.GetController("controller").selectedPage;
        }

        [Fact]
        public void AnOwnCardPreviewedStandsBeforeTheGyroCameraAndIsUploadedAppliedAndDeleted()
        {
            StartToBook4();
            OpenStudio(true);
            string file = SaveCard();
            Do("click photo_list.2.photo_loader");
            Assert.Equal(Role, Singleton<GalleryManager>.Instance.CurRoleID);
            int index;
            GalleryImageInfo card = ListedCard(file, out index);
            // A non-identity attitude is set before the preview opens, so the later check can see
            // the camera turned away from identity.
            Input.gyro.attitude = Quaternion.Euler(20, 30, 0);
            Do("click CardsPanel_ARPS.card_list." + index + ".card_image");
            Assert.Equal("normal", Page("arpreview_client"));

            // The role's model stands 2 units before the camera the gyroscope turns.
            Assert.True(EngineHost.RunUntil(() => GameObject.Find("Role" + Role) != null, 600), "model not shown");
            Camera camera = SingletonComponent<VuforiaARHandler>.Instance.ARMainCamera;
            GyroControllerStandard gyro = camera.GetComponent<GyroControllerStandard>();
            Assert.NotNull(gyro);
            // Two frames let the gyroscope controller apply the attitude before the positions are
            // compared.
            EngineHost.RunFrames(2);
            Transform model = GameObject.Find("Role" + Role).transform;
            // A null parent puts the model at the scene root, so its position is a world position
            // that can be compared with the camera's.
            Assert.Null(model.parent);
            // The expected point is the camera's position plus its rotated forward axis times 2,
            // within 0.001. At identity rotation that would be position + (0, 0, 2).
            Assert.True(Vector3.Distance(camera.transform.position + camera.transform.rotation * new Vector3(0, 0, 2), model.position) < 1e-3f);
            Assert.NotEqual(Quaternion.identity, camera.transform.localRotation);

            // Upload: fileinfo, the upload token, the upload, galleryOperation add, getGallery.
            Do("click ArCameraPage.arpreview_client.button_upload");
            // The upload runs over wall-clock time, so the wait is bounded to 10 seconds while
            // frames keep running.
            Assert.True(TestEnv.RunUntilInTime(() => Find("ConfirmTipsPanel") != null, 10), "not uploaded");
            Assert.Equal(LocalLanguage.UPLOAD_SUCCESS_TITLE, Find("ConfirmTipsPanel.title").text);
            Do("click ConfirmTipsPanel.confirm_btn");
            Assert.True(card.isUpload);
            Assert.Equal(Role, card.networkInfo.role_id);
            // After the upload, the preview offers delete and exchange. After the card is applied,
            // only delete remains.
            Assert.Equal("delete exchange", Page("arpreview_client"));

            Do("click ArCameraPage.arpreview_client.button_exchange");
            Assert.Equal(LocalLanguage.USED_SUCCESS_TITLE, Find("ConfirmTipsPanel.title").text);
            Do("click ConfirmTipsPanel.confirm_btn");
            // Same rather than Equal: the role's card in use must be this very object.
            Assert.Same(card, Singleton<GalleryManager>.Instance.GetUsedImageByRoleId(Role));
            Assert.Equal("delete", Page("arpreview_client"));

            // Deleted, the preview closes to the gallery and the role wears its default card again.
            Do("click ArCameraPage.arpreview_client.button_delete");
            Do("click TipsPanel.confirm_btn");
            Assert.Null(PageMgr.Instance.GetPage<ArCameraPage>());
            Assert.NotNull(Find("CardsPanel_ARPS"));
            Assert.False(File.Exists(ResPathsDefine.PersonalGalleryImageFilePath + card.imageName));
            Assert.Equal(GalleryImageInfo.ImageType.DEFAULT, Singleton<GalleryManager>.Instance.GetUsedImageByRoleId(Role)._imageType);
            Assert.Null(GameObject.Find("Role" + Role));
            // The gyroscope controller is removed from the AR camera along with the preview.
            Assert.Null(camera.GetComponent<GyroControllerStandard>());
            // The card is already deleted, so made is emptied to keep Dispose from deleting it
            // again.
            made.Clear();
        }

        [Fact]
        public void TheGalleryListsTheNewestCardFirstAndTheTimeSortTurnsTheOrder()
        {
            StartToBook4();
            OpenStudio(true);
            string older = SaveCard();
            // The 1.1-second sleep puts the two cards' save times at least a second apart, so
            // their order by time is unambiguous.
            System.Threading.Thread.Sleep(1100);
            string newer = SaveCard();
            Do("click photo_list.2.photo_loader");
            int olderIndex, newerIndex;
            ListedCard(older, out olderIndex);
            ListedCard(newer, out newerIndex);
            // A lower index is nearer the top of the list, so by default the newer card is listed
            // first.
            Assert.True(newerIndex < olderIndex, "newest not first");

            Do("click CardsPanel_ARPS.top.sort_card_menu_btn");
            Do("click CardsPanel_ARPS.top.sort_card_menu_panel.sort_time");
            // After the time sort is chosen the order turns around, and the older card has the
            // lower index.
            Assert.True(CardIndex(c => c.clientInfo != null && c.clientInfo.imageName == older) < CardIndex(c => c.clientInfo != null && c.clientInfo.imageName == newer), "oldest not first");
        }

        [Fact]
        public void AnUploadedCardIsListedOnlineWhereItIsLikedReportedAndAppliedOnce()
        {
            StartToBook4();
            OpenStudio(true);
            string file = SaveCard();
            Do("click photo_list.2.photo_loader");
            int index;
            GalleryImageInfo card = ListedCard(file, out index);
            bool? uploaded = null;
            // The upload goes straight through GalleryManager rather than the preview's button.
            // The callback sets uploaded, so the wait ends on either outcome and success is
            // asserted afterwards.
            Singleton<GalleryManager>.Instance.UploadImage(card, ok => uploaded = ok);
            Assert.True(TestEnv.RunUntilInTime(() => uploaded != null, 10) && uploaded.Value, "card not uploaded");
            // The server id given to the card is kept. It identifies the card in the online list
            // and later as the role's card in use.
            int id = card.networkInfo.id;

            // galleryList, newest first: the card just uploaded leads the online tab.
            Do("click CardsPanel_ARPS.top.gallery_tab.button");
            // A networkInfo card in cell 0 shows the online list has replaced the personal one.
            // The next line checks by id that it is this card.
            Assert.True(EngineHost.RunUntil(() => CardIndex(c => c.networkInfo != null) == 0, 300), "online cards not listed");
            Assert.Equal(id, Find("CardsPanel_ARPS.card_list.0").displayObject.gameObject.GetComponent<CardItem>().networkInfo.id);
            EngineHost.RunFrames(10);
            Do("click CardsPanel_ARPS.card_list.0.card_image");
            Assert.Equal("normal", Page("arpreview_network"));

            Do("click ArCameraPage.arpreview_network.button_like");
            // The like is answered asynchronously, and the button's controller turns to "liked"
            // once the like is taken.
            Assert.True(EngineHost.RunUntil(() => Find("ArCameraPage.arpreview_network.button_like").asCom.GetController("controller").selectedPage == "liked", 300), "like not taken");
            Do("click ArCameraPage.arpreview_network.button_report");
            Do("click TipsPanel.confirm_btn");
            Assert.True(EngineHost.RunUntil(() => Find("ConfirmTipsPanel") != null, 300), "report not taken");
            Assert.Equal(LocalLanguage.REPORT_CARD_TITLE, Find("ConfirmTipsPanel.title").text);
            Do("click ConfirmTipsPanel.confirm_btn");
            Assert.Equal("no report", Page("arpreview_network"));
            GalleryNetworkImageInfo fetched = null;
            // Fetching the card again from the server confirms that both actions held: one like,
            // with this user's like and report flags set.
            Singleton<GalleryManager>.Instance.RefreshUploadedImageInfo(card, info => fetched = info);
            Assert.True(EngineHost.RunUntil(() => fetched != null, 300), "getGallery not answered");
            Assert.Equal(1, fetched.thumbs_up);
            Assert.True(fetched.has_thumbs_up && fetched.has_report);

            // A second report of the same card is refused by the server and changes nothing.
            bool? again = null;
            Singleton<GalleryManager>.Instance.ReportImage(fetched, ok => again = ok);
            Assert.True(EngineHost.RunUntil(() => again != null, 300));
            Assert.False(again.Value);

            // Applied, the online card is kept as the role's card in use.
            Do("click ArCameraPage.arpreview_network.button_exchange");
            Do("click ConfirmTipsPanel.confirm_btn");
            Assert.Equal("no report no exchange", Page("arpreview_network"));
            GalleryImageInfo used = Singleton<GalleryManager>.Instance.GetUsedImageByRoleId(Role);
            Assert.Equal(id, used.networkInfo.id);
            // The card in use is recorded too, so Dispose deletes it along with the others.
            made.Add(used);
            Do("click ArCameraPage.button_back");
            Assert.NotNull(Find("CardsPanel_ARPS"));
        }

        [Fact]
        public void ThePhotoStudioDownloadsItsBookMarksANewCardAndShowsItsTutorialAndCreationScene()
        {
            // The user went through the studio's AR entry guide before.
            Directory.CreateDirectory(ResPathsDefine.GuideSaveFilePath);
            // The save marks this queue finished, so the studio opens without its entry guide
            // lifting button_ar. The step name matches the one the guide test finds after the
            // guide is tapped.
            File.WriteAllText(ResPathsDefine.GuideSaveFilePath + "guide_photostudio_main.info", "{\"name\":\"photostudio_main\",\"curStepName\":\"结束入口引导\",\"isFinished\":true}");
            StartToBook4();
            OpenStudio(false);
            GList photos = Find("PhotoStudioPage.photo_list").asList;
            // The studio lists three photo cells. Cell 1's loader already points at role 402's
            // default UV image in the book's bundle before the book is downloaded.
            Assert.Equal(3, photos.numChildren);
            CustomGLoader photo = (CustomGLoader)photos.GetChildAt(1).asCom.GetChild("photo_loader");
            Assert.Equal("uv402", photo.url);
            Assert.Equal("MODELDEFAULTUV_B4", photo.abName);
            Assert.True(Find("PhotoStudioPage.button_download").visible);
            Do("click PhotoStudioPage.button_download");
            Do("click TipsPanel.confirm_btn");
            Assert.True(EngineHost.RunUntil(() => SingletonComponent<BookDownloadManager>.Instance.IsBookDownloaded(4), 900), "book 4 not downloaded");
            EngineHost.RunFrames(5);
            Assert.True(Find("PhotoStudioPage.button_delete").visible);
            Assert.False(Find("PhotoStudioPage.button_download").visible);

            // A card saved for a role marks it new until its gallery is opened.
            Assert.False(photos.GetChildAt(2).asCom.GetChild("new").visible);
            string file = SaveCard();
            Do("click PhotoStudioPage.top.button_back");
            Do("click book4");
            photos = Find("PhotoStudioPage.photo_list").asList;
            Assert.True(photos.GetChildAt(2).asCom.GetChild("new").visible);
            Do("click photo_list.2.photo_loader");
            int index;
            ListedCard(file, out index);
            // Opening the role's gallery removes the role from PhotoStudioUVNotice, which clears
            // the mark on the studio's cell.
            Assert.False(Singleton<PhotoStudioUVNotice>.Instance.ExistRoleId(Role));
            Do("click CardsPanel_ARPS.top.button_back");
            Assert.False(Find("PhotoStudioPage.photo_list").asList.GetChildAt(2).asCom.GetChild("new").visible);

            Do("click PhotoStudioPage.button_help");
            Assert.Equal(LocalLanguage.PhotoStudioTutorialTitle_AR, Find("PhotoStudioPage.tutorial_ar.title").text);
            Assert.Equal(LocalLanguage.PhotoStudioTutorialContent1_AR, Find("PhotoStudioPage.tutorial_ar.detailText").text);
            // Opening the help records this PlayerPrefs key.
            Assert.True(PlayerPrefs.HasKey("show_photostudio_tutorial_ar"));
            Do("click PhotoStudioPage.tutorial_ar.button_close");
            Assert.Null(Find("PhotoStudioPage.tutorial_ar"));

            // The creation scene: landscape, with its tutorial page; back returns to the studio.
            ClickGuided("PhotoStudioPage", "button_creation");
            Assert.True(PhotoStudioPage.isShowCreationScene);
            Assert.NotNull(Find("tutorial_enter"));
            Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
            Do("key Escape");
            Assert.False(PhotoStudioPage.isShowCreationScene);
            Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
            Assert.NotNull(Find("PhotoStudioPage.button_creation"));

            // Deleting the book returns the studio to its download button, the state
            // OpenStudio(false) opens it in.
            Do("click PhotoStudioPage.button_delete");
            Do("click TipsPanel.confirm_btn");
            Assert.False(SingletonComponent<BookDownloadManager>.Instance.IsBookDownloaded(4));
            Assert.True(Find("PhotoStudioPage.button_download").visible);
        }

        [Fact]
        public void AfterTheCreationSceneADoubleBackPressOnTheShelfQuits()
        {
            StartToBook4();
            OpenStudio(true);
            Do("click PhotoStudioPage.button_help");
            Do("click PhotoStudioPage.tutorial_ar.button_close");
            ClickGuided("PhotoStudioPage", "button_creation");
            Do("key Escape");
            Assert.False(PhotoStudioPage.isShowCreationScene);
            // The studio shown again holds the tutorial package that its help button creates from.
            Assert.NotNull(UIPackage.GetByName("ARPhotoStudioTutorial"));
            Do("click PhotoStudioPage.top.button_back");
            var log = new List<string>();
            // Log messages are captured only across the two Escape presses. The quit is detected
            // by a logged call to AOSToolActivity.CloseGame.
            Application.LogCallback onLog = (text, stack, type) => log.Add(text);
            Application.logMessageReceived += onLog;
            // Two Escape presses in a row, sent while the shelf is shown.
            Do("key Escape");
            Do("key Escape");
            Application.logMessageReceived -= onLog;
            Assert.Contains(log, l => l.Contains("AOSToolActivity.CloseGame"));
        }

        [Fact]
        public void AGuideLiftsItsButtonUntilTappedAndAResetStepShowsAgainAfterARestart()
        {
            Directory.CreateDirectory(ResPathsDefine.GuideSaveFilePath);
            // Deleting the saves of all four queues makes every guide start from its first step.
            foreach (string queue in new[] { "photostudio_main", "creation_guide", "gallary_personal", "gallary_net" })
                File.Delete(ResPathsDefine.GuideSaveFilePath + "guide_" + queue + ".info");
            StartToBook4();
            OpenStudio(true);
            // While the entry guide shows, button_ar exists only under GuidePage with its hand,
            // behind the black mask. button_creation is not lifted yet.
            Assert.NotNull(Find("GuidePage.button_ar.hand"));
            Assert.True(Find("GuidePage.blackMask").visible);
            Assert.Null(Find("PhotoStudioPage.button_ar"));
            Assert.Null(Find("GuidePage.button_creation"));
            // Back while it shows: the guide leaves with its page and shows again on the next visit.
            Do("click PhotoStudioPage.top.button_back");
            Assert.True(Find("MainPage").visible);
            Assert.False(Find("GuidePage").visible);
            Do("click book4");
            Assert.NotNull(Find("GuidePage.button_ar.hand"));
            Assert.True(Find("GuidePage").visible);
            Do("click GuidePage.button_ar");
            // Tapping the lifted button writes the queue's end step to its save file.
            string saved = File.ReadAllText(ResPathsDefine.GuideSaveFilePath + "guide_photostudio_main.info");
            Assert.Contains("结束入口引导", saved);
            Assert.NotNull(PageMgr.Instance.GetPage<ARPage>());
            Do("click ARPage.button_back");

            // Back from AR, the creation guide lifts its button; left untapped, the step is reset.
            Assert.NotNull(Find("GuidePage.button_creation.hand"));
            Assert.NotNull(Find("PhotoStudioPage.button_ar"));
            Do("click PhotoStudioPage.top.button_back");
            Assert.NotNull(Find("MainPage"));
            // The restart keeps the guide files. The entry guide stays finished, while the
            // creation step, which was never tapped, lifts its button again.
            StartToBook4();
            OpenStudio(true);
            Assert.Null(Find("GuidePage.button_ar"));
            Assert.NotNull(Find("GuidePage.button_creation"));
            Do("click PhotoStudioPage.top.button_back");
            Assert.NotNull(Find("MainPage"));
            Do("click book4");

            // The gallery guides: personal on opening, online on the tab.
            Do("click photo_list.0.photo_loader");
            Assert.True(Find("GuidePage.blackMask").visible);
            Do("click CardsPanel_ARPS.top.gallery_tab.button");
            // Each queue's progress is checked as the step name stored in its save file.
            Assert.Contains("个人画廊结束", File.ReadAllText(ResPathsDefine.GuideSaveFilePath + "guide_gallary_personal.info"));
            Assert.Contains("网络画廊", File.ReadAllText(ResPathsDefine.GuideSaveFilePath + "guide_gallary_net.info"));
        }

        [Fact]
        public void TheCentredBookIsCurrentAndOnlyItsLuaFolderIsSearched()
        {
            StartToBook4();
            Assert.Equal("B4", Singleton<BookManager>.Instance.CurBookSd.BundleName);
            // Init.lua is written only into book 4's Lua folder, and book 2's folder is removed.
            // Running book 2's Lua must then fail to find the file, while book 4's must find it.
            string dir = LuaMain.LuaRoot + "/Books/B4/B4_Lua/";
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + "Init.lua", "-- book 4\n");
            var errors = new List<string>();
            // Only Error-type log messages are collected. The list is cleared before the second
            // run.
            Application.logMessageReceived += (text, stack, type) => { if (type == LogType.Error) errors.Add(text); };
            if (Directory.Exists(LuaMain.LuaRoot + "/Books/B2"))
                Directory.Delete(LuaMain.LuaRoot + "/Books/B2", true);
            Do("scroll book_list 216");
            var books = Singleton<BookManager>.Instance;
            Assert.Equal(2, books.CurBookID);
            books.DoLua(books.CurBookSd.BundleName);
            Assert.Contains(errors, e => e.Contains("Init.lua"));
            // FindFile gives null here, showing that book 4's folder is not searched while book 2
            // is current.
            Assert.Null(LuaMain.getInstance().luaState.FindFile("Init.lua"));

            Do("scroll book_list 1224");
            errors.Clear();
            books.DoLua(books.CurBookSd.BundleName);
            Assert.Empty(errors);
            // With book 4 current, FindFile resolves to the exact path written above.
            Assert.Equal(dir + "Init.lua", LuaMain.getInstance().luaState.FindFile("Init.lua"));
            File.Delete(dir + "Init.lua");
        }

        [Fact]
        public void TheCentredCellsCharacterFollowsTheGyroscopeWithinItsBounds()
        {
            StartToBook4();
            GObject book4 = Find("book4.char"), book2 = Find("book2.char");
            Vector2 home = book4.xy, home2 = book2.xy;
            EngineHost.RunFrames(40); // readings are taken a second after the gyroscope is on
            // One frame at rate (2, 5, 0) moves the character by (-15, -6). That is 3 pixels per
            // unit, with the y rate driving x and the x rate driving y. At that rate eleven frames
            // would reach (-165, -66), but both axes stop at 40 from home.
            Input.gyro.rotationRate = new Vector3(2, 5, 0);
            EngineHost.RunFrames(1);
            Assert.Equal(home - new Vector2(15, 6), book4.xy);
            EngineHost.RunFrames(10);
            Assert.Equal(home - new Vector2(40, 40), book4.xy);
            // Only the centred cell's character moves, so book 2's stays at its home position.
            Assert.Equal(home2, book2.xy);

            // The shop cell past the last book has its character too.
            Input.gyro.rotationRate = Vector3.zero;
            Do("scroll book_list 1728");
            GObject shop = Find("market.char");
            Vector2 shopHome = shop.xy;
            Input.gyro.rotationRate = new Vector3(0, -2, 0);
            EngineHost.RunFrames(1);
            // A y rate of -2 gives +6 on x, the same factor of -3 as for book 4.
            Assert.Equal(shopHome + new Vector2(6, 0), shop.xy);
            // Once scrolled away, book 4's character is back at its home position.
            Assert.Equal(book4.xy, home);
        }

        [Fact]
        public void TheARCamerasFieldOfViewFollowsTheScreensShape()
        {
            StartToBook4();
            SingletonComponent<VuforiaARHandler>.Instance.OpenARCamera();
            Camera camera = SingletonComponent<VuforiaARHandler>.Instance.ARMainCamera;
            AdjustCameraFOV fov = camera.gameObject.AddComponent<AdjustCameraFOV>();
            Assert.Equal(60f, camera.fieldOfView, 3);
            // SetScreen switches to landscape, and one frame lets AdjustCameraFOV recompute the
            // field of view.
            EngineHost.SetScreen(1920, 1080);
            EngineHost.RunFrames(1);
            // The field of view is 60 plus height/width minus width/height. At 1920 by 1080 that
            // is 0.5625 - 1.7778 = -1.2153, giving about 58.785.
            Assert.Equal(60f + (1080f / 1920f - 1920f / 1080f), camera.fieldOfView, 3);
            // The component is destroyed and the AR camera closed, so later tests start without
            // them. Dispose restores the screen size.
            UnityEngine.Object.Destroy(fov);
            SingletonComponent<VuforiaARHandler>.Instance.CloseARCamera();
        }
    }
}

/*
 * Drives the app's screens end to end as a user would, through MirenorHost.Player input lines: the
 * back key, the ad splash, the intro pages, the gift notice, owned and unpublished book pages, the
 * new-book entry from AR and the network waiting modal. Each test relaunches with Launch or
 * LaunchWithSession, which reset the task list and the engine and start the program again in this
 * process. Singletons and PlayerPrefs carry over between launches and tests, so each test sets the
 * flags it depends on. Messages logged during launches are collected in log, so tests can look for
 * lines such as AOSToolActivity.CloseGame. Dispose fails any test that left an engine exception
 * behind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using FairyGUI;
using Mirenor.Passport;
using Mirenor.TalnoDex;
using Mirenor.TalnoDex.Hssd;
using Mirenor.TalnoDex.IAP;
using UnityEngine;
using Xunit;

namespace Mirenor.Tests
{
    /// <summary>
    /// Screens walked from the program's start as a user drives them (MirenorHost.Player: the two
    /// scenes, the splash, loading, then input lines), each relaunch a new start in this process.
    /// </summary>
    public class WalkScreensTests : IDisposable
    {
        /// <summary>
        /// Filled by the handler that each Launch adds to Application.logMessageReceived; the
        /// back-key and owned-book tests search it for logged calls.
        /// </summary>
        readonly List<string> log = new List<string>();

        /// <summary>
        /// Reading TestEnv.Server runs TestEnv's static constructor, which starts the server
        /// process and sets the environment variables before any launch reads them.
        /// </summary>
        public WalkScreensTests()
        {
            Assert.NotNull(TestEnv.Server);
        }

        /// <summary>
        /// xUnit calls this after each test in the class, so an exception from any launch in that
        /// test fails it, with every exception listed in the message.
        /// </summary>
        public void Dispose()
        {
            // Each test launches; a launch clears the list, so all of these are the test's own.
            Assert.True(EngineHost.Exceptions.Count == 0, string.Join("\n", EngineHost.Exceptions));
        }

        // A launch of the program; the intro is marked seen unless the test wants the first run.
        void Launch(bool intro = false)
        {
            // Without this key the launch counts as a first run and can open the intro instead of
            // going on to MainPage.
            if (!intro)
                PlayerPrefs.SetInt("kintropageshowed", 1);
            // The app's singletons outlive a relaunch in this process; a new process has no task list.
            Singleton<TaskManager>.Instance.Reset();
            EngineHost.Reset();
            // A new handler is added on every launch, so this launch's messages also reach log.
            Application.logMessageReceived += (text, stack, type) => log.Add(text);
            MirenorHost.Player.Start();
        }

        // Launches with a session cached by an earlier launch (the visitor login of MainPage).
        void LaunchWithSession()
        {
            // If no session is cached yet, one extra launch creates it, so a test costs one or two
            // launches; either way the last launch is the one that starts with a cached session.
            if (!PassportDataMgr.Instance.Cached)
                Launch();
            Assert.True(PassportDataMgr.Instance.Cached);
            Launch();
        }

        static void Do(string line)
        {
            string output = MirenorHost.Player.Do(line);
            // Only a refusal from the host fails here; other output from the line is ignored.
            Assert.DoesNotContain("[host] refused", output);
        }

        // Centres the shelf's book n (cells 504 wide; only the centred book opens) and taps it.
        static void OpenBook(int n)
        {
            // Worked offsets: book 1 scrolls to Math.Max(0, -288) = 0, book 2 to 504 - 288 = 216,
            // and book 3 to 1008 - 288 = 720.
            Do("scroll MainPage.BookShowPage.book_list " + Math.Max(0, 504 * (n - 1) - 288));
            Do("click book" + n);
        }

        static bool Shown(string path)
        {
            GObject o = GRoot.inst.FindByPath(path);
            // A page counts as shown only if it is found, on stage and visible, so a removed page
            // and a hidden one both read as not shown.
            return o != null && o.onStage && o.visible;
        }

        static string Text(string path)
        {
            GObject o = GRoot.inst.FindByPath(path);
            // A missing path fails with the whole UI tree in the message, instead of a null
            // reference on the next line.
            Assert.True(o != null, path + " not found in\n" + GRoot.inst.DumpTree());
            return o.text;
        }

        static void PressEscape()
        {
            EngineHost.PressKey(KeyCode.Escape);
            // The extra frame lets the app handle the key before the test checks the result.
            EngineHost.Frame();
        }

        // ---- back key ----

        [Fact]
        public void TheBackKeyRunsTheNewestPagesBackAndWithNoneASecondPressWithinASecondQuits()
        {
            LaunchWithSession();
            OpenBook(1);
            Assert.True(Shown("OwnedBook"));
            // Escape through the player runs the newest registered page's back, closing OwnedBook
            // and returning to MainPage.
            Do("key Escape");
            Assert.False(Shown("OwnedBook"));
            Assert.True(Shown("MainPage"));

            // Nothing registered now: the first press warns, the second within a second quits.
            PressEscape();
            Assert.True(Shown("Toast"));
            Assert.DoesNotContain(log, l => l.Contains("AOSToolActivity.CloseGame"));
            // Ten frames stay inside the one-second window; the next test shows that 35 frames
            // fall outside it.
            EngineHost.RunFrames(10);
            PressEscape();
            Assert.Contains(log, l => l.Contains("AOSToolActivity.CloseGame"));
        }

        /// <summary>
        /// The second press comes after 35 frames, past the window, so it only warns again; the
        /// mouse press and release before the third press also leaves that press as a warning, so
        /// no quit is ever logged.
        /// </summary>
        [Fact]
        public void ABackPressAfterTheSecondOrAfterATouchOnlyWarnsAgain()
        {
            LaunchWithSession();
            PressEscape();
            EngineHost.RunFrames(35);
            PressEscape();
            EngineHost.RunFrames(2);
            EngineHost.SetMouseButton(0, true);
            EngineHost.Frame();
            EngineHost.SetMouseButton(0, false);
            PressEscape();
            Assert.DoesNotContain(log, l => l.Contains("AOSToolActivity.CloseGame"));
        }

        // ---- ad splash ----

        [Fact]
        public void ALaunchWithASessionFetchesTheBannerImageAndTheNextShowsItThenCountsDownToMainPage()
        {
            // The first launch with a session fetches the banner: its address goes to PlayerPrefs
            // and its bytes to _advertisement.bin.
            LaunchWithSession();
            string image = Application.persistentDataPath + "/_advertisement.bin";
            Assert.True(File.Exists(image));
            string src = PlayerPrefs.GetString(PlayerPrefsKeys.GetAdsImageKey(), "");
            Assert.StartsWith(TestEnv.Server + "/media/", src);
            // The saved file must match, byte for byte, what the server returns for that address.
            Assert.Equal(new WebClient().DownloadData(src), File.ReadAllBytes(image));

            var titles = new List<string>();
            bool loaded = false;
            // Watch runs on each frame of the next launch and records the skip button's title and
            // whether the image has loaded, but only while the splash is on stage.
            EngineHost.Updating += Watch;
            try
            {
                Launch();
            }
            finally
            {
                // Removed in finally even if the launch throws, so later launches in the run are
                // not watched.
                EngineHost.Updating -= Watch;
            }
            Assert.True(loaded, "no ad image shown");
            // A countdown from 10 shows a title with 10 first, and then one with 0 but no 10 once
            // it reaches zero.
            Assert.Contains(titles, t => t.Contains("10"));
            Assert.Contains(titles, t => t.Contains("0") && !t.Contains("10"));
            Assert.False(Shown("AdvertisementWnd"));
            Assert.True(Shown("MainPage"));

            void Watch()
            {
                GObject wnd = GRoot.inst.FindByPath("AdvertisementWnd");
                if (wnd == null || !wnd.onStage)
                    return;
                titles.Add(Text("AdvertisementWnd.jumpBtn"));
                loaded |= ((GLoader)GRoot.inst.FindByPath("AdvertisementWnd.ads_image")).texture != null;
            }
        }

        [Fact]
        public void TheAdImageIsFetchedAgainOnlyWhenItsAddressChangedOrTheFileIsGone()
        {
            LaunchWithSession();
            string image = Application.persistentDataPath + "/_advertisement.bin";
            string src = PlayerPrefs.GetString(PlayerPrefsKeys.GetAdsImageKey(), "");
            // A cached file at an unchanged address is kept; writing "old" into it shows whether
            // the next launch replaces it.
            File.WriteAllText(image, "old");
            Launch();
            Assert.Equal("old", File.ReadAllText(image));

            // A different stored address makes the next launch fetch the image again and store the
            // server's current address back.
            PlayerPrefs.SetString(PlayerPrefsKeys.GetAdsImageKey(), TestEnv.Server + "/media/older.png");
            Launch();
            Assert.NotEqual("old", File.ReadAllText(image));
            Assert.Equal(src, PlayerPrefs.GetString(PlayerPrefsKeys.GetAdsImageKey(), ""));

            File.Delete(image);
            // A missing file is fetched again even though the address is the same.
            Launch();
            Assert.True(File.Exists(image));

            // The skip button closes the splash at once.
            int shownFrames = 0;
            // Clicking skip on the first frame the splash shows must close it at once, so the
            // handler counts exactly one shown frame.
            Action skip = () =>
            {
                if (!Shown("AdvertisementWnd"))
                    return;
                shownFrames++;
                GRoot.inst.Click("AdvertisementWnd.jumpBtn");
            };
            EngineHost.Updating += skip;
            try
            {
                Launch();
            }
            finally
            {
                EngineHost.Updating -= skip;
            }
            Assert.Equal(1, shownFrames);
            Assert.True(Shown("MainPage"));
        }

        // ---- intro pages ----

        [Fact]
        public void TheFirstRunShowsTheIntroWhoseDotFollowsTheSwipeAndCloseGoesToMainPage()
        {
            // Removing the flag and the cached session makes this a first run, the case that
            // reaches the intro.
            PlayerPrefs.DeleteKey("kintropageshowed");
            PassportDataMgr.Instance.CleanCache();
            Launch(true);
            Assert.True(Shown("IntroPageCN"), GRoot.inst.DumpTree());
            Assert.True(IntroPage.IsIntroPageShowed());
            GObject list = GRoot.inst.FindByPath("IntroPageCN.list_pages");
            // Scrolling by one list width moves to the second page, and the dot p must then sit at
            // marker p2's position.
            Do("scroll IntroPageCN.list_pages " + list.width);
            Assert.Equal(GRoot.inst.FindByPath("IntroPageCN.p2").xy, GRoot.inst.FindByPath("IntroPageCN.p").xy);
            Do("click IntroPageCN.btn_close");
            Assert.False(Shown("IntroPageCN"));
            Assert.True(Shown("MainPage"));
        }

        [Fact]
        public void TheIntroIsMarkedSeenOnlyAfterASecondOnScreenAndNotShownWithASession()
        {
            // With a session the intro is not shown, even though its flag was removed.
            LaunchWithSession();
            PlayerPrefs.DeleteKey("kintropageshowed");
            Launch(true);
            Assert.False(Shown("IntroPageCN"));

            // Opened by hand, the intro is not yet marked after 28 frames on screen but is after
            // 32, the one-second mark.
            PageMgr.Instance.ShowPage<IntroPage>("IntroPage", "IntroPageCN");
            EngineHost.RunFrames(28);
            Assert.False(IntroPage.IsIntroPageShowed());
            EngineHost.RunFrames(4);
            Assert.True(IntroPage.IsIntroPageShowed());
            // Asserted null like the other Click calls; it closes the intro before the next test.
            Assert.Null(GRoot.inst.Click("IntroPageCN.btn_close"));
        }

        // ---- gift and coupon notice ----

        [Fact]
        public void AGuestsGiftNoticeListsTheCouponAndGetClaimsItThenAsksForLogin()
        {
            // With the cache cleared, the launch logs in as a guest, which Tmp confirms.
            PassportDataMgr.Instance.CleanCache();
            Launch();
            Assert.True(PassportDataMgr.Instance.Data.Tmp);
            // The gift check must run again on the next launch, with no gift records left over
            // from earlier tests.
            ResetGiftCheck();
            Singleton<UserInformationDataMgr>.Instance.GiftsRecord.Clear();
            Launch();
            Assert.True(Shown("GiftNoticeWnd"), GRoot.inst.DumpTree());
            Assert.Equal("10 off orders over 50", Text("GiftNoticeWnd.list.GiftTile"));

            Do("click GiftNoticeWnd.getBtn");
            Assert.False(Shown("GiftNoticeWnd"));
            Assert.False(Singleton<UserInformationDataMgr>.Instance.HasUseAbleGift);
            // Getting a gift as a guest opens the login panel, and its back button closes the
            // panel again.
            Assert.True(Shown("PassportPanel.login_panel"), GRoot.inst.DumpTree());
            Do("click PassportPanel.login_panel.back_btn");
        }

        [Fact]
        public void TappingAGiftTileClaimsItsOwnGift()
        {
            LaunchWithSession();
            ResetGiftCheck();
            // Logging in a new user starts the gift check, whose notice is awaited for up to 300
            // frames.
            App.LogInNewUser();
            Assert.True(EngineHost.RunUntil(() => Shown("GiftNoticeWnd"), 300), GRoot.inst.DumpTree());
            Do("click GiftNoticeWnd.list.GiftTile");
            Assert.False(Shown("GiftNoticeWnd"));
            // Claimed on the server: a new check finds no gift left for this user.
            ResetGiftCheck();
            bool checkedAgain = false;
            // CheckGift's transfer is one the frame loop does not wait for, so the test waits in
            // real seconds instead of frames.
            Singleton<UserInformationDataMgr>.Instance.CheckGift(() => checkedAgain = true);
            Assert.True(TestEnv.RunUntilInTime(() => checkedAgain, 10));
            Assert.False(Singleton<UserInformationDataMgr>.Instance.HasUseAbleGift);
        }

        // A new process: the gift check runs once per process, and one cut off by an earlier
        // test's restart would stay in progress.
        static void ResetGiftCheck()
        {
            // Both are private instance fields set through reflection. If either is renamed,
            // GetField returns null and SetValue throws.
            foreach (string flag in new[] { "GiftChecked", "gift_progressing" })
                typeof(UserInformationDataMgr).GetField(flag, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .SetValue(Singleton<UserInformationDataMgr>.Instance, false);
        }

        // ---- owned-book detail ----

        [Fact]
        public void AnOwnedBooksPageListsItsTasksAndCardsAndItsShopAndCardLinks()
        {
            LaunchWithSession();
            OpenBook(1);
            Assert.True(Shown("OwnedBook"), GRoot.inst.DumpTree());
            var tasks = new List<string>();
            // Only visible rows count as listed tasks.
            foreach (GObject row in GRoot.inst.FindByPath("OwnedBook.content.task_detail.task_list").asCom.GetChildren())
                if (row.visible)
                    tasks.Add(row.asCom.GetChild("text_detail").text);
            // One row a category with a task (the server's book 1 tasks; done ones give way to the next).
            Assert.Equal(3, tasks.Count);
            // Any three of the four task texts may show, depending on which tasks are already
            // done.
            Assert.Subset(new HashSet<string> { "Listen to a story", "Scan all three pages", "Change both roles' look", "Share a photo" }, new HashSet<string>(tasks));
            Assert.Equal(2, GRoot.inst.FindByPath("OwnedBook.content.card_detail.card_list").asCom.numChildren);
            Do("click OwnedBook.top.button_shop");
            // The shop button's link shows up as a logged openUrl line naming /book/1.
            Assert.Contains(log, l => l.Contains("AOSToolActivity.openUrl") && l.Contains("/book/1"));
            Do("click OwnedBook.content.card_detail.card_list.card_cell.loader");
            Assert.True(Shown("CardsPanel"), GRoot.inst.DumpTree());
            // Escape from CardsPanel goes back to OwnedBook, not to MainPage.
            Do("key Escape");
            Assert.True(Shown("OwnedBook"), GRoot.inst.DumpTree());
            Do("click OwnedBook.top.button_back");
            Assert.True(Shown("MainPage"));
        }

        [Fact]
        public void ABoughtStoryOnTheBoardPlaysPausesFinishesTheListeningTaskToClaimAndMoreOpensTheAlbum()
        {
            LaunchWithSession();
            OpenBook(1);
            string orderId = null;
            // Listens at low priority for the order reply and reads its order_id; the listener is
            // removed once the id arrives.
            Action<object> created = r => orderId = ((Mirenor.TalnoDex.Http.PayOrderMsgParser)r).Data.order_id;
            GlobalEvent.Instance.AddListener(Event_Id.CreateProductOrder, created, EPriority.Low);
            IAPNetWorkDispatcher.Instance.CreateProductOrder(101, PayChannel.Wechat);
            Assert.True(EngineHost.RunUntil(() => orderId != null, 300), "no order");
            GlobalEvent.Instance.RemoveListener(Event_Id.CreateProductOrder, created);
            // The test-only pay call settles the order on the server, so book 1's story counts as
            // bought when the book is reopened.
            TestEnv.Post("/__test/pay", "order_id=" + orderId);

            Do("click OwnedBook.top.button_back");
            OpenBook(1);
            Assert.True(Shown("OwnedBook.content.story_board"), GRoot.inst.DumpTree());
            Assert.Equal("Bedtime story 1", Text("OwnedBook.content.story_board.title"));
            // With the story not on the device, the first tap fetches it (getResourceLinks, then the
            // file); the next one plays it.
            string story = ResPathsDefine.MusicDownFilePath + "/1/101.mp3";
            // The file is deleted so that the first tap takes the fetch path.
            if (File.Exists(story))
                File.Delete(story);
            Do("click OwnedBook.content.story_board.play_btn");
            Do("click OwnedBook.content.story_board.play_btn");
            Assert.Equal(AlbumPlayer.PlayStatus.Play, Singleton<AlbumPlayer>.Instance.Status);
            Assert.True(Shown("OwnedBook.content.story_board.pause_btn"));
            Do("click OwnedBook.content.story_board.pause_btn");
            Assert.True(Shown("OwnedBook.content.story_board.play_btn"));
            Do("click OwnedBook.top.button_back");
            OpenBook(1);
            // Playing an owned story finished the listening task; its row claims it (doneTask).
            GComponent rows = GRoot.inst.FindByPath("OwnedBook.content.task_detail.task_list").asCom;
            // FindIndex counts hidden children too, so listen is also the child index used in the
            // click path below.
            int listen = rows.GetChildren().ToList().FindIndex(r => r.visible && r.asCom.GetChild("text_detail").text == "Listen to a story");
            // Controller index 1 is the state expected for a finished task that has not been
            // claimed yet.
            Assert.Equal(1, rows.GetChildAt(listen).asCom.GetController("controller").selectedIndex);
            Do("click OwnedBook.content.task_detail.task_list." + listen + ".tag_get");
            // Claimed: the category's row moves on to its next task.
            Assert.Equal("Scan all three pages", rows.GetChildAt(listen).asCom.GetChild("text_detail").text);
            Do("click OwnedBook.content.story_board.button_storyMore");
            Assert.True(Shown("StoryAlbumUIPanel"), GRoot.inst.DumpTree());
            Do("key Escape");
            Assert.False(Shown("StoryAlbumUIPanel"));
            Assert.True(Shown("OwnedBook"));
        }

        // ---- new-book intro and activation entry ----

        [Fact]
        public void ABookNotYetActivatedFoundInARShowsTheNewBookPageWhoseActivateOpensTheScanner()
        {
            LaunchWithSession();
            BookSD book = null;
            // The loop keeps the last book that needs a QR check; with none, book stays null and
            // the next line throws.
            foreach (BookSD b in Singleton<HssdManager>.Instance.Data.Books.Values)
                if (b.NeedQRVerify)
                    book = b;
            // Removing its stored QR id makes the book count as not activated.
            QRCodeData.RemoveQRCodeId(book.BookId);
            Do("click MainPage.button_ar");
            Assert.True(Shown("ARPage"));
            // As TrackableEventHandler sends it after the download confirm.
            GlobalEvent.Instance.Dispatch((uint)GlobalEventID.OPEN_BOOK_DETAIL_NEW, book);
            // Thirty frames give the AR page time to close and NewBook to open.
            EngineHost.RunFrames(30);
            Assert.True(Shown("NewBook.book_slide"), GRoot.inst.DumpTree());
            Assert.False(Shown("ARPage"));
            Do("click NewBook.musics_btn");
            Assert.True(Shown("StoryAlbumUIPanel"), GRoot.inst.DumpTree());
            Do("key Escape");
            Assert.True(Shown("NewBook"), GRoot.inst.DumpTree());
            Do("click NewBook.button_activate");
            Assert.False(Shown("NewBook"));
            Assert.True(Shown("QRCodeScanner"), GRoot.inst.DumpTree());
            // The scanner must open for the book from the event, not for the book currently on the
            // shelf.
            Assert.Equal(book.BookId, PageMgr.Instance.GetPage<QRCodeScanner>().CurBookId);
            Do("click QRCodeScanner.back_btn");
            // Back from the scanner returns to MainPage, not to NewBook or AR.
            Assert.True(Shown("MainPage"), GRoot.inst.DumpTree());
        }

        // ---- unpublished book ----

        [Fact]
        public void AnUnpublishedBookShowsItsPublishTimeAndBackReturnsToTheShelf()
        {
            LaunchWithSession();
            OpenBook(3);
            Assert.True(Shown("UnavailableBook.book_slide"), GRoot.inst.DumpTree());
            // The title must be the book's PublishTime passed through the localizer.
            Assert.Equal(Mirenor.TalnoDex.I18n.I18nMgr.Localized(Singleton<HssdManager>.Instance.getBookSDByBookId(3).PublishTime), Text("UnavailableBook.title"));
            Do("key Escape");
            Assert.False(Shown("UnavailableBook"));
            Assert.True(Shown("MainPage"));
        }

        // ---- waiting / confirm modal ----

        [Fact]
        public void TheWaitingModalSpinsUntilTheReplyAndAFailedOrderLeavesAConfirmThatCloses()
        {
            LaunchWithSession();
            IAPNetWorkDispatcher.Instance.GetGoodsListReq(1, false);
            // The modal is already shown as soon as the request is made, before any frame runs.
            Assert.True(Shown("WaitingNetWorkRspPanel.loading_image"), GRoot.inst.DumpTree());
            Assert.False(Shown("WaitingNetWorkRspPanel.confirm_btn"));
            Assert.Equal(LocalLanguage.GET_PRODUCTS_INFO, Text("WaitingNetWorkRspPanel.tips_title"));
            Assert.True(EngineHost.RunUntil(() => !Shown("WaitingNetWorkRspPanel"), 300), "the modal stayed");

            // The order for product 9999 fails, which turns the modal into a confirm with the
            // failure title and no spinner.
            IAPNetWorkDispatcher.Instance.CreateProductOrder(9999, PayChannel.Wechat);
            Assert.True(EngineHost.RunUntil(() => Shown("WaitingNetWorkRspPanel.confirm_btn"), 300), GRoot.inst.DumpTree());
            Assert.Equal(LocalLanguage.CREATE_ORDER_FAILED, Text("WaitingNetWorkRspPanel.tips_title"));
            Assert.False(Shown("WaitingNetWorkRspPanel.loading_image"));
            Do("click WaitingNetWorkRspPanel.confirm_btn");
            Assert.False(Shown("WaitingNetWorkRspPanel"));
        }
    }
}

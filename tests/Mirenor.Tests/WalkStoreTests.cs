/*
 * Drives the store's flows end to end through the host player. Every test calls Start, which
 * closes store pages left from an earlier test, restarts the app, signs in a new phone user and
 * clears the first-run windows. Clicks go through Do, and any command the host refuses fails the
 * test. Native SDK answers are faked by sending messages to the IAPUnityHelper object, and
 * outgoing native calls are caught from the Unity log by NativeCalls. A payment is settled by
 * posting its order id to the test server's /__test/pay before the client verifies it, and Buy
 * does this for an order that Choose creates. Tests that change files, prefs, reachability, screen
 * size or volume put them back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FairyGUI;
using Mirenor.Passport;
using Mirenor.TalnoDex;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.Http;
using Mirenor.TalnoDex.IAP;
using Mirenor.TalnoDex.IAP.Content;
using UnityEngine;
using Xunit;

namespace Mirenor.Tests
{
    /// <summary>The store's jobs walked from the start: the pay-channel chooser, the IAP dispatcher and its
    /// native bridge, goods lists and caches, paid downloads, the loader, audio, the spinner and the Android bridge.</summary>
    public class WalkStoreTests
    {
        // The program's start, a new phone account, and the first-run intro and the gift notice closed.
        static void Start()
        {
            // Every later step talks to this server, so a missing address fails here rather than
            // in the middle of a flow.
            Assert.NotNull(TestEnv.Server);
            // Store pages an earlier test left open are closed, so that their event listeners go with them.
            if (PageMgr.Instance != null)
            {
                PageMgr.Instance.RemovePage<StoryAlbumUIPanel>();
                PageMgr.Instance.RemovePage<BookPage>();
                PageMgr.Instance.RemovePage<AccountPage>();
                PageMgr.Instance.RemovePage<MarketWnd>();
                PageMgr.Instance.RemovePage<LaunchWnd>();
            }
            EngineHost.Reset();
            MirenorHost.Player.Start();
            App.LogInNewUser();
            // The login panel's fade lets input through when it ends.
            Assert.True(EngineHost.RunUntil(() => GRoot.inst.touchable, 120));
            // Each window is clicked only when it is shown, so a start that skips one sends no
            // click to a missing element.
            foreach (string close in new[] { "IntroPageCN.btn_close", "GiftNoticeWnd.closeBtn" })
                if (App.Shown(close))
                    Do("click " + close);
            // Book 1 in the middle of the shelf (the current book is kept from an earlier start).
            Do("scroll book_list 0");
        }

        /// <summary>
        /// Runs one host command and returns what the player printed. A "[host] refused" reply
        /// fails the test, and the message carries the dump of the UI tree for diagnosis.
        /// </summary>
        static string Do(string line)
        {
            string printed = MirenorHost.Player.Do(line);
            Assert.False(printed.Contains("[host] refused"), printed + GRoot.inst.DumpTree());
            return printed;
        }

        /// <summary>What the device's log got from the native bridge (AndroidJavaObject calls) while act ran.</summary>
        static List<string> NativeCalls(string call, Action act)
        {
            var calls = new List<string>();
            // Only log lines that contain the given call text are kept, in the order they were
            // logged.
            Application.LogCallback log = (text, stack, type) => { if (text.Contains(call)) calls.Add(text); };
            Application.logMessageReceived += log;
            // The finally removes the handler even when act throws, so a later test does not
            // collect this test's log lines.
            try { act(); }
            finally { Application.logMessageReceived -= log; }
            return calls;
        }

        /// <summary>The native SDK's answer, as UnitySendMessage delivers it to the object named "IAPUnityHelper".</summary>
        static void Native(string method, string arg)
        {
            // Find looks the object up by name and gives null when it does not exist, so the
            // NotNull check gives a clear failure instead of a null call.
            GameObject helper = GameObject.Find("IAPUnityHelper");
            Assert.NotNull(helper);
            helper.SendMessage(method, arg);
            // Two frames let the handlers run, including any work they defer, before the caller
            // checks the result.
            EngineHost.RunFrames(2);
        }

        /// <summary>Picks a channel on the chooser as AlbumItem.BuyBtnEvent opens it; returns the order made.</summary>
        static PayOrderInfo Choose(int goodsId, string button)
        {
            // Opens the Android chooser panel as the album does and hands it the goods id that the
            // order will be made for.
            PageMgr.Instance.ShowPage<PayChannelsUIPanel>("StoryAlbum", resName: "AOSPayChannelPanel").SetGoodsId(goodsId);
            // App.Await returns the payload of CreateProductOrder, which the click raises, and
            // that payload is cast to the parser that holds the order.
            var order = (PayOrderMsgParser)App.Await(Event_Id.CreateProductOrder, () => Do("click AOSPayChannelPanel." + button));
            // Picking a channel closes the chooser, so no chooser page may remain.
            Assert.Null(PageMgr.Instance.GetPage<PayChannelsUIPanel>());
            return order.Data;
        }

        static void Buy(int goodsId)
        {
            // Marks the new Alipay order as paid on the server without any native answer, so the
            // goods count as owned in the later steps.
            TestEnv.Post("/__test/pay", "order_id=" + Choose(goodsId, "alipay_btn").order_id);
        }

        static string AlipayResult(string status, string orderId)
        {
            // Builds the JSON that the Alipay answer carries: resultStatus holds the status code,
            // and result is a string whose alipay_trade_app_pay_response holds the order id as
            // out_trade_no. For example, "9000" and order id X give resultStatus 9000 and
            // out_trade_no X.
            return LitJson.JsonMapper.ToJson(new Dictionary<string, string>
            {
                { "resultStatus", status },
                { "result", "{\"alipay_trade_app_pay_response\":{\"out_trade_no\":\"" + orderId + "\"}}" }
            });
        }

        /// <summary>The toast the native answer brings, after the earlier one went away.</summary>
        static string ToastAfter(string method, string arg)
        {
            // Waits for any earlier toast to go, so the title read below belongs to this answer.
            Assert.True(EngineHost.RunUntil(() => GRoot.inst.FindByPath("Toast") == null, 300));
            Native(method, arg);
            GObject toast = GRoot.inst.FindByPath("Toast.title");
            // Null means no page showed a toast for the answer, and the tests use that to show
            // that nobody was listening.
            return toast == null ? null : toast.text;
        }

        static List<GComponent> AlbumRows()
        {
            var rows = new List<GComponent>();
            // Rows are read in display order, so index N here matches the item_listview.N paths
            // that the clicks use.
            GList list = GRoot.inst.FindByPath("StoryAlbumUIPanel.item_listview").asList;
            for (int i = 0; i < list.numChildren; i++)
                rows.Add(list.GetChildAt(i).asCom);
            return rows;
        }

        /// <summary>From the shelf into book 1's page, and its story board's "more" into the album.</summary>
        static void OpenAlbum()
        {
            Do("click book1");
            // The book page shows the story board only once a story is owned, so the album can be
            // opened only after a purchase.
            Assert.True(App.Shown("story_board"), "no owned story on the book page\n" + GRoot.inst.DumpTree());
            Do("click button_storyMore");
            Assert.True(App.Shown("StoryAlbumUIPanel"), GRoot.inst.DumpTree());
        }

        /// <summary>
        /// Walks the full Alipay path: the order is made, the native call is checked, a cancelled
        /// payment is seen, the order is paid and verified, a second order is refused, and the
        /// purchase is checked on the book page and in the album.
        /// </summary>
        [Fact]
        public void AStoryChosenOnThePayChooserAndPaidIsVerifiedAndThenListedOnTheBookPageAndInTheAlbum()
        {
            Start();
            Do("click book1");
            // The book page got the goods list (Event_Id.GetProductsInfo = GOODS_LIST_DATA): nothing owned, no story board.
            Assert.False(App.Shown("story_board"));

            PayOrderInfo order = null;
            // Choosing Alipay must send exactly one call to PayActivity, and that call carries the
            // new order's id as out_trade_no.
            var calls = NativeCalls("PayActivity.CreatePayActivityAndStartPay", () => order = Choose(101, "alipay_btn"));
            Assert.Equal(101, order.goods_id);
            Assert.Equal(PayChannel.AliPay, order.channel);
            Assert.Single(calls);
            Assert.Contains("out_trade_no=" + order.order_id, calls[0]);

            // The user leaves the Alipay app: a toast, no verify.
            Assert.Equal(LocalLanguage.PAY_FAILED + "[6001]", ToastAfter("AlipayResponse", AlipayResult("6001", order.order_id)));

            // The order is paid on the server before the 9000 answer arrives, so the verify that
            // the answer starts finds it paid.
            TestEnv.Post("/__test/pay", "order_id=" + order.order_id);
            // The verify result's payload is the goods id that was bought.
            object verified = App.Await(Event_Id.VerifyReceiptDataResult, () => Native("AlipayResponse", AlipayResult("9000", order.order_id)));
            Assert.Equal(101, verified);
            Assert.Equal(LocalLanguage.BUY_PRODUCT_SUCCESS, GRoot.inst.FindByPath("WaitingNetWorkRspPanel.tips_title").text);
            // The success panel is removed, so the panel read after the next click is the
            // refusal's own.
            PageMgr.Instance.RemovePage<WaitingNetResponsePanel>();
            // An owned story cannot be ordered again: the server refuses and the user is told.
            PageMgr.Instance.ShowPage<PayChannelsUIPanel>("StoryAlbum", resName: "AOSPayChannelPanel").SetGoodsId(101);
            // The same story is ordered again through the WeChat button.
            Do("click AOSPayChannelPanel.wechatpay_btn");
            Assert.Equal(LocalLanguage.CREATE_ORDER_FAILED, GRoot.inst.FindByPath("WaitingNetWorkRspPanel.tips_title").text);
            // Confirming closes the error panel before the test leaves the book page.
            Do("click WaitingNetWorkRspPanel.confirm_btn");

            Do("click OwnedBook.top.button_back");
            OpenAlbum();
            // The goods cache for book 1 must now mark story 101 as owned.
            GoodsInfo story = Singleton<GoodsListMsgCacheParser>.Instance.GetGoodsInfo(1, 101);
            Assert.True(story.user_goods);
            List<GComponent> rows = AlbumRows();
            Assert.Single(rows);
            Assert.Equal(story.name, rows[0].GetChild("title").text);
            // No download has run in this test, so the row still offers one.
            Assert.True(rows[0].GetChild("download_btn").visible);
            // Backs out to the shelf so that no store page stays open for the next test.
            Do("click StoryAlbumUIPanel.top_bar.button_back");
            Do("click OwnedBook.top.button_back");
        }

        /// <summary>
        /// Shows which open pages report a failed WeChat payment, and that a successful payment
        /// while the album is open reloads the album's goods.
        /// </summary>
        [Fact]
        public void AWechatResultReachesTheOpenShopOrderPageOrAlbumAndAPaidOneRefreshesTheAlbum()
        {
            Start();
            // Story 101 is bought first, so the book page has a story board and the album can be
            // opened with one row.
            Buy(101);
            PayOrderInfo order = null;
            var calls = NativeCalls("WXPayEntryActivity.StartPay", () => order = Choose(102, "wechatpay_btn"));
            Assert.Equal(PayChannel.Wechat, order.channel);
            Assert.Single(calls);
            // The WeChat call's arguments include the receiving object IAPUnityHelper, the new
            // order id and the package value Sign=WXPay.
            Assert.Contains("IAPUnityHelper, wx-stand-in, stand-in, " + order.order_id + ", Sign=WXPay", calls[0]);

            // A failed payment (WeChat errCode -2) is told by whichever listening page is open.
            string failed = LocalLanguage.PAY_FAILED + " -2";
            // On the shelf no listening page is open, so the failure shows no toast.
            Assert.Null(ToastAfter("WechatPayResponse", "-2"));
            OpenAlbum();
            Assert.Equal(failed, ToastAfter("WechatPayResponse", "-2"));
            Do("click StoryAlbumUIPanel.top_bar.button_back");
            Do("click OwnedBook.top.button_back");
            Do("click btn_market");
            Assert.Equal(failed, ToastAfter("WechatPayResponse", "-2"));
            // Closes the market's web page through its close URL before the next page is tried.
            Do("page uniwebview://close?msg_type=close");
            // The menu's order page (MenuPage.OnOrder).
            PageMgr.Instance.ShowPage<LaunchWnd>("ARParadise", "LaunchWnd", PageShowType.Normal, 0);
            Assert.Equal(failed, ToastAfter("WechatPayResponse", "-2"));
            PageMgr.Instance.RemovePage<LaunchWnd>();
            // With none of them open (the album left too), nobody answers.
            Assert.Null(ToastAfter("WechatPayResponse", "-2"));

            // Success: the open album asks the server again and lists what it now owns.
            OpenAlbum();
            // Before the payment the album lists only story 101.
            Assert.Single(AlbumRows());
            TestEnv.Post("/__test/pay", "order_id=" + order.order_id);
            // A "0" answer counts as success, and the open album asks for the goods list again,
            // which the await catches.
            App.Await(Event_Id.GetProductsInfo, () => Native("WechatPayResponse", "0"));
            // The frames let the album rebuild its list from the new goods list.
            EngineHost.RunFrames(2);
            Assert.Equal(2, AlbumRows().Count);
            // A successful payment answered through the album leaves no waiting panel open.
            Assert.Null(PageMgr.Instance.GetPage<WaitingNetResponsePanel>());
            Do("click StoryAlbumUIPanel.top_bar.button_back");
            Do("click OwnedBook.top.button_back");
        }

        /// <summary>
        /// Covers downloads started from album rows, failed downloads, the last-played record and
        /// the album built offline from the goods cache.
        /// </summary>
        [Fact]
        public void ADownloadTappedOnAnAlbumRowEndsOnThatRowAndOfflineTheAlbumIsBuiltFromTheGoodsCache()
        {
            Start();
            // Both stories are owned, so the album has two rows that can be downloaded.
            Buy(101);
            Buy(102);
            var contents = SingletonComponent<IAPContentDownloader>.Instance;
            // The real reachability is saved so that the finally block can restore it after the
            // offline step.
            NetworkReachability reach = Application.internetReachability;
            // Files from earlier runs are deleted so that both rows start out not downloaded.
            foreach (int goods in new[] { 101, 102 })
                if (File.Exists(contents.GetDownFilePath(1, goods)))
                    File.Delete(contents.GetDownFilePath(1, goods));
            try
            {
                OpenAlbum();
                List<GComponent> rows = AlbumRows();
                Assert.Equal(2, rows.Count);
                Assert.True(rows[0].GetChild("download_btn").visible);
                // IAPType_DownloadSuccess reaches the album as MsgProtocal.DownLoadSuccess: the row stops showing progress.
                var done = (int[])App.Await(Event_Id.IAPType_DownloadSuccess, () => Do("click StoryAlbumUIPanel.item_listview.0.download_btn"));
                Assert.Equal(new[] { 1, 101 }, done);
                Assert.False(rows[0].GetChild("download_btn").visible);
                Assert.False(rows[0].GetChild("progress_image").visible);
                // The downloaded file holds the content that the test server serves for goods 101.
                Assert.Equal("stand-in full story goods_101", File.ReadAllText(contents.GetDownFilePath(1, 101)));
                // IAPType_DownloadFailed reaches the album as MsgProtocal.DownLoadFailed: the row offers the download again.
                // (The file is asked for under another user, who signed in while the links were on their way.)
                PassportData session = PassportDataMgr.Instance.Data;
                Assert.Null(GRoot.inst.Click("StoryAlbumUIPanel.item_listview.1.download_btn"));
                // The cached session is switched to the next uid while the download links are on
                // their way, so the file request fails.
                PassportDataMgr.Instance.CacheToLocal(new PassportData(session.UId + 1, session.Nickname, session.Token, session.ExpireTime, session.RefreshToken, false));
                int[] failed;
                // The await starts nothing and only waits for the failure event. The finally puts
                // the real session back even if the wait throws.
                try { failed = (int[])App.Await(Event_Id.IAPType_DownloadFailed, () => { }); }
                finally { PassportDataMgr.Instance.CacheToLocal(session); }
                Assert.Equal(new[] { 1, 102 }, failed);
                Assert.True(rows[1].GetChild("download_btn").visible);
                Assert.False(rows[1].GetChild("progress_image").visible);
                // A failed download leaves nothing marked as downloaded for goods 102.
                Assert.False(contents.IsDownloaded(1, 102));
                // Playing the second story (it downloads first) makes it the book's last played one.
                App.Await(Event_Id.IAPType_DownloadSuccess, () => Do("click StoryAlbumUIPanel.item_listview.1.event_btn"));
                // The play record for book 1 now holds goods id 102.
                Assert.Equal(102, PlayerPrefs.GetInt(PlayerPrefsKeys.GetStoryMusicPlayRecordKey(1)));
                Do("click StoryAlbumUIPanel.top_bar.button_back");
                // With the player stopped, the album opened again offers that story, not the first one owned.
                SingletonComponent<MusicNativePlayer>.Instance.StopMusic();
                Do("click story_board.button_storyMore");
                Assert.Equal(Singleton<GoodsListMsgCacheParser>.Instance.GetGoodsInfo(1, 102).name, GRoot.inst.FindByPath("StoryAlbumUIPanel.play_control_panel.title").text);
                Do("click StoryAlbumUIPanel.top_bar.button_back");

                // Offline the album lists the owned goods kept under ProductsCache, with the icons kept in memory.
                Application.internetReachability = NetworkReachability.NotReachable;
                Do("click story_board.button_storyMore");
                rows = AlbumRows();
                Assert.Equal(2, rows.Count);
                Assert.Equal(Singleton<GoodsListMsgCacheParser>.Instance.GetGoodsInfo(1, 102).name, rows[1].GetChild("title").text);
                // Each goods entry is cached at ProductsInfoCacheFilePath followed by
                // {book}/info/{goods}.info, here 1/info/102.info.
                Assert.True(File.Exists(ResPathsDefine.ProductsInfoCacheFilePath + "1/info/102.info"));
                // Assert.Same requires the row's icon to be the very texture object held in the
                // cache, not a copy that was loaded again.
                Assert.Same(Singleton<AlbumIconCache>.Instance.GetAlbumIconFromCache(1, 101), rows[0].GetChild("icon").asLoader.texture);
                Do("click StoryAlbumUIPanel.top_bar.button_back");
                Do("click OwnedBook.top.button_back");
            }
            finally
            {
                Application.internetReachability = reach;
                // The album player, the play record and both downloaded files are cleared so that
                // later tests start without them.
                Singleton<AlbumPlayer>.Instance.Reset();
                PlayerPrefs.DeleteKey(PlayerPrefsKeys.GetStoryMusicPlayRecordKey(1));
                File.Delete(contents.GetDownFilePath(1, 101));
                File.Delete(contents.GetDownFilePath(1, 102));
            }
        }

        /// <summary>
        /// Shows that a goods list arriving while the account page is open starts a restore that a
        /// native cancel can end.
        /// </summary>
        [Fact]
        public void AGoodsListArrivingOnTheAccountPageStartsARestoreOfTheUnownedGoodsThatTheStoreCanCancel()
        {
            Start();
            Do("click btn_personCenter");
            Do("click configBtn");
            Assert.True(App.Shown("AccountPage"), GRoot.inst.DumpTree());
            // As AccountPage.OnClickRecoverIAP asks (no button calls it).
            SingletonComponent<IAPNetWorkDispatcher>.Instance.GetGoodsListReq(1, false);
            // The restore shows the waiting panel with the app-store wait text. The condition
            // checks both the panel and its title.
            Assert.True(EngineHost.RunUntil(() => App.Shown("WaitingNetWorkRspPanel") && GRoot.inst.FindByPath("WaitingNetWorkRspPanel.tips_title").text == LocalLanguage.WAITING_APPSTORE_SERVER_RESPONSE, 300), GRoot.inst.DumpTree());
            // The native cancel arrives with a null argument and must close the waiting panel.
            Native("CancelRestoreProducts", null);
            Assert.Null(PageMgr.Instance.GetPage<WaitingNetResponsePanel>());
            // The account page is removed so that it does not answer goods lists in later tests.
            PageMgr.Instance.RemovePage<AccountPage>();
        }

        [Fact]
        public void TheCustomLoaderLoadsFromEachSourceItsTypeNamesAndReportsAFailedOne()
        {
            Start();
            var got = new List<bool>();
            // The callback is registered before url is set, so the result of this load is
            // recorded. The wait ends when a texture appears or the callback has fired.
            Func<GLoaderType, string, string, CustomGLoader> load = (type, url, ab) =>
            {
                var loader = new CustomGLoader { loadType = type, abName = ab };
                loader.SetLoadCallback(ok => got.Add(ok));
                loader.url = url;
                Assert.True(EngineHost.RunUntil(() => loader.texture != null || got.Count > 0, 300), type + " " + url);
                return loader;
            };
            Assert.Equal(1, load(GLoaderType.WWWLoadClientImage, TestEnv.Server + "/media/goods_101.png", null).texture.width);
            // One successful web load adds exactly one true.
            Assert.Equal(new[] { true }, got);
            got.Clear();
            // A URL the server does not have leaves no texture and reports false.
            Assert.Null(load(GLoaderType.WWWLoadClientImage, TestEnv.Server + "/no/such.png", null).texture);
            Assert.Equal(new[] { false }, got);
            got.Clear();
            string png = Path.Combine(Application.persistentDataPath, "walk-loader.png");
            File.WriteAllBytes(png, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg=="));
            Assert.Equal(1, load(GLoaderType.LocalBytes, "file://" + png, null).texture.width);
            Assert.NotNull(load(GLoaderType.ABSync, "UV1", "modeldefaultuv").texture);
            Assert.NotNull(load(GLoaderType.ABAsync, "UV2", "modeldefaultuv").texture);
            // The two asset-bundle loads together add a single true.
            Assert.Equal(new[] { true }, got);
            got.Clear();
            // A missing asset in an existing bundle reports false and leaves no texture.
            Assert.Null(load(GLoaderType.ABAsync, "NoSuchUV", "modeldefaultuv").texture);
            Assert.Equal(new[] { false }, got);
            Assert.NotNull(load(GLoaderType.Fairygui, "ui://TalnoDex/logo", null).texture);
            File.Delete(png);
        }

        [Fact]
        public void TheVolumesAreKeptOverARestartAndAnExtendModelSoundPlaysOnItsOwnLoopingSource()
        {
            Start();
            // The current music volume is saved so that the finally block restores it for other
            // tests.
            float music = SingletonComponent<AudioManager>.Instance.MusicVolume;
            try
            {
                SingletonComponent<AudioManager>.Instance.MusicVolume = 0.25f;
                // A second Start restarts the app, and the volume must survive the restart.
                Start();
                AudioManager restarted = SingletonComponent<AudioManager>.Instance;
                // One frame lets the restarted manager apply the saved volume to its sources.
                EngineHost.Frame();
                Assert.Equal(0.25f, restarted.MusicVolume);
                // The ModelBgMusic source plays at 0.3 times the music volume, here 0.3 × 0.25 =
                // 0.075, checked to 3 decimal places.
                Assert.Equal(0.3f * 0.25f, restarted.transform.Find("ModelBgMusic").GetComponent<AudioSource>().volume, 3);
            }
            finally
            {
                SingletonComponent<AudioManager>.Instance.MusicVolume = music;
            }
            // A book bundle holding one sound (the shipped books carry none).
            string bundle = Application.persistentDataPath + "/AssetBundles/Android/walk_sounds";
            // The bundle file is written as a zip archive with the single entry hum.mp3, at the
            // path where the app looks for Android bundles.
            using (var zip = System.IO.Compression.ZipFile.Open(bundle, System.IO.Compression.ZipArchiveMode.Create))
            using (var w = new StreamWriter(zip.CreateEntry("hum.mp3").Open()))
                w.Write("stand-in sound");
            try
            {
                AudioManager audio = SingletonComponent<AudioManager>.Instance;
                AudioSource extend = audio.transform.Find("ExtendModelBgSound").GetComponent<AudioSource>();
                AudioSource model = audio.transform.Find("ModelBgSound").GetComponent<AudioSource>();
                // The arguments are the bundle name, the asset name and true for looping.
                audio.PlayExtendModelSound("walk_sounds", "hum", true);
                Assert.True(EngineHost.RunUntil(() => extend.isPlaying, 120), "extend model sound not played");
                Assert.Equal("hum", extend.clip.name);
                Assert.True(extend.loop);
                // The extend sound must not start the ordinary model sound source.
                Assert.False(model.isPlaying);
                audio.StopExtendModelSound();
                Assert.False(extend.isPlaying);
            }
            finally
            {
                // The bundle is unloaded before its file is deleted.
                RalviTor.AssetBundles.PTResourceManager.UnloadAssetBundle("walk_sounds", true);
                File.Delete(bundle);
            }
        }

        static void Turn()
        {
            // Swapping width and height acts as a turn of the device, and a second call turns it
            // back.
            int w = Screen.width;
            Screen.width = Screen.height;
            Screen.height = w;
        }

        /// <summary>
        /// The spinner must be shown while a found page downloads, and its scale must shrink in
        /// landscape.
        /// </summary>
        [Fact]
        public void TheSpinnerShowsWhileAFoundPageDownloadsAndShrinksInLandscape()
        {
            Start();
            Transform taotao = UGUIContent.Instance.taotaoSpineAnim.transform;
            // Loading stopped it.
            Assert.False(taotao.gameObject.activeSelf);
            var downloads = SingletonComponent<BookDownloadManager>.Instance;
            // The book is deleted, so finding a page has to download it.
            downloads.DeleteBook(1);
            // The book's target data set, which nothing in the app fetches before a scan (see ARTests.OpenAR).
            string dir = Application.persistentDataPath + "/AssetBundles/Android/books/B1/";
            // The target files are fetched from the test server into the folder the AR scene reads
            // them from.
            Directory.CreateDirectory(dir);
            foreach (string file in new[] { "B1_Targets.xml", "B1_Targets.dat" })
                new System.Net.WebClient().DownloadFile(TestEnv.Server + "/res/books/1/" + file, dir + file);
            PlayerPrefs.SetInt("show_ar_tip", 1);
            Do("click button_ar");
            // SetTargetFound returns true once the tracker accepts the target, and then the page
            // download starts.
            Assert.True(EngineHost.RunUntil(() => Vuforia.TrackerManager.Instance.SetTargetFound("B1_P1", true), 300), "target not tracked");
            Assert.True(taotao.gameObject.activeSelf);
            Vector3 portrait = taotao.localScale;
            try
            {
                // The AR scene lets the screen turn (AutoRotation); the device is turned.
                Turn();
                EngineHost.Frame();
                // In landscape each scale axis is 0.2 smaller than in portrait. For example, 1
                // becomes 0.8.
                Assert.Equal(portrait - new Vector3(0.2f, 0.2f, 0.2f), taotao.localScale);
            }
            finally
            {
                // The screen is turned back even when the scale check fails.
                Turn();
            }
            // Once the page has downloaded, the spinner is hidden again.
            Assert.True(EngineHost.RunUntil(() => downloads.IsPageDownloaded(1), 900), "page not downloaded");
            Assert.False(taotao.gameObject.activeSelf);
            PageMgr.Instance.CloseARScene();
        }

        [Fact]
        public void TheAndroidBridgeIsCalledWithTheLinksAUserOpens()
        {
            Start();
            // Opening the usage item from the About section of the account settings must call the
            // native openUrl exactly once.
            List<string> calls = NativeCalls("AOSToolActivity.openUrl", () =>
            {
                Do("click btn_personCenter");
                Do("click configBtn");
                Do("click item_about");
                Do("click item_usage");
            });
            Assert.Single(calls);
            // The call carries the address of the Chinese user agreement page.
            Assert.Contains("https://account.example/statics/docs/eula_cn.html", calls[0]);
        }
    }
}

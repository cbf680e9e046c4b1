/*
 * Drives the networked parts of the app against the test server, as a user would and as the SDK
 * callbacks would. The static App helpers boot the main scene, then tap and type on FairyGUI
 * paths. Each of them retries until GRoot accepts the action, and fails with the refusal reason
 * and a tree dump. Register and Login chain those helpers through the passport panels. Register
 * reads the verification code from the server's test endpoint. Await turns a GlobalEvent into a
 * return value. The NetworkTests cover login and session caching, guest sessions, purchases,
 * avatars, sign-in tasks, notifications, expired tokens and an unreachable server, mostly through
 * the shared PassportDataMgr and page manager singletons.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using FairyGUI;
using Mirenor.Passport;
using Mirenor.TalnoDex;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.Http;
using Mirenor.TalnoDex.IAP;
using UnityEngine;
using Xunit;

namespace Mirenor.Tests
{
    /// <summary>The app as Loading leaves it, and a user's hands on its pages.</summary>
    static class App
    {
        /// <summary>
        /// The random start keeps phone numbers from colliding with accounts made in earlier runs.
        /// Register takes the next value for each account.
        /// </summary>
        static int phones = new System.Random().Next(1000000, 9000000);

        public static void Start()
        {
            // The main scene with Loading run through (ARTests.Boot builds it once per run).
            typeof(ARTests).GetMethod("Boot", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null);
            // Boot skips Loading when an earlier test set the pages up without it: then the tasks
            // Loading starts are started here.
            try { Singleton<TaskManager>.Instance.getSignInTask(); }
            catch (NullReferenceException) { Singleton<TaskManager>.Instance.init(); }
            // Nothing left open by an earlier test.
            PageMgr.Instance.RemovePage<PassportUIPanel>();
            EngineHost.RunUntil(() => GRoot.inst.touchable, 120);
            // Click returns null while a confirm button is there to accept it, so the loop keeps
            // closing confirm tips until one refuses.
            while (GRoot.inst.Click("ConfirmTipsPanel.confirm_btn") == null) { }
            // Loading's back-key listener (a scene load ends it).
            if (AndroidBackKeyListener.Instance == null)
                new GameObject("AOSBackKeyListener").AddComponent<AndroidBackKeyListener>();
        }

        /// <summary>
        /// Retries the click up to the limit, because the target may not be built or touchable yet.
        /// The last refusal reason and a tree dump go into the failure message.
        /// </summary>
        public static void Tap(string path)
        {
            string why = null;
            EngineHost.RunUntil(() => (why = GRoot.inst.Click(path)) == null, 120);
            Assert.True(why == null, path + ": " + why + "\n" + GRoot.inst.DumpTree());
        }

        /// <summary>
        /// Same retry and failure report as Tap, but it enters text into the input at the path.
        /// </summary>
        public static void Type(string path, string text)
        {
            string why = null;
            EngineHost.RunUntil(() => (why = GRoot.inst.Input(path, text)) == null, 120);
            Assert.True(why == null, path + ": " + why + "\n" + GRoot.inst.DumpTree());
        }

        /// <summary>
        /// An object that was found but is not on stage counts as not shown, so hidden panels that
        /// still exist read as closed.
        /// </summary>
        public static bool Shown(string path)
        {
            GObject o = GRoot.inst.FindByPath(path);
            return o != null && o.onStage;
        }

        /// <summary>Waits for the confirm tip, reads its title and closes it.</summary>
        public static string Tip()
        {
            Assert.True(EngineHost.RunUntil(() => Shown("ConfirmTipsPanel"), 600), "no tip\n" + GRoot.inst.DumpTree());
            string title = GRoot.inst.FindByPath("ConfirmTipsPanel.title").text;
            Tap("ConfirmTipsPanel.confirm_btn");
            return title;
        }

        /// <summary>
        /// Registers a GlobalEvent listener before running send, so a reply raised at once is not
        /// missed. The event's payload is returned. The finally removes the listener even when the
        /// wait fails, so it can't catch later tests' events.
        /// </summary>
        public static object Await(int eventId, Action send)
        {
            object got = null;
            bool done = false;
            Action<object> on = o => { got = o; done = true; };
            GlobalEvent.Instance.AddListener(eventId, on);
            try
            {
                send();
                Assert.True(EngineHost.RunUntil(() => done, 600), "event " + eventId + " not raised");
            }
            finally
            {
                GlobalEvent.Instance.RemoveListener(eventId, on);
            }
            return got;
        }

        /// <summary>A new phone account, registered on the register panel with the code the server sent.</summary>
        public static string Register(string password)
        {
            // The 7-digit counter is padded to 8 digits, e.g. 1234567 becomes 139 + 01234567,
            // giving 13901234567.
            string phone = "139" + (phones++).ToString("D8");
            PassportUIPanel.OpenWnd(PassportUITemplate.LoginPanel);
            Tap("login_panel.register_account");
            Type("register_panel.phone_number", phone);
            Tap("register_panel.get_verify_code_btn");
            string code = null;
            // Polls the test endpoint until the server reports a code for this phone.
            Assert.True(EngineHost.RunUntil(() => (code = SentCode(phone)) != null, 300), "no code sent");
            Type("register_panel.password", password);
            // Picks whichever of the two codes differs from the real one, so the first attempt is
            // sure to fail with WRONG_VERIFY_CODE.
            Type("register_panel.verify_code", code == "000000" ? "111111" : "000000");
            Tap("register_panel.next_step_btn");
            Assert.Equal(LocalLanguage.WRONG_VERIFY_CODE, Tip());
            Type("register_panel.verify_code", code);
            Tap("register_panel.next_step_btn");
            Assert.Equal(LocalLanguage.REGISTER_SUCCESS, Tip());
            Assert.True(Shown("login_panel"));
            Assert.Equal(phone, GRoot.inst.FindByPath("login_panel.phone_number").text);
            return phone;
        }

        /// <summary>
        /// Asks the test server's code endpoint for the register code sent to the phone and reads
        /// data.code from the JSON reply. Any exception, such as no code yet, returns null, which
        /// keeps the caller's wait loop polling.
        /// </summary>
        static string SentCode(string phone)
        {
            try
            {
                string reply = new WebClient().DownloadString(TestEnv.Server + "/__test/code?mobile=" + phone + "&action=register");
                return LitJson.JsonMapper.ToObject(reply)["data"]["code"].ToString();
            }
            catch (Exception) { return null; }
        }

        /// <summary>Signs in on the open login panel and waits for the panel to close.</summary>
        public static void Login(string password)
        {
            Type("login_panel.passport", password);
            Tap("login_panel.login_btn");
            // Login counts as done only when the passport panel is removed. A failure reports
            // engine exceptions as well as the tree.
            Assert.True(EngineHost.RunUntil(() => PageMgr.Instance.GetPage<PassportUIPanel>() == null, 600), "login panel still open\n" + string.Join("\n", EngineHost.Exceptions) + GRoot.inst.DumpTree());
        }

        /// <summary>
        /// Makes a fresh account with a fixed password and signs it in, leaving a formal session
        /// cached.
        /// </summary>
        public static void LogInNewUser()
        {
            Register("secret1");
            Login("secret1");
        }
    }

    public class NetworkTests
    {
        [Fact]
        public void ARegisteredPhoneLogsInOnTheLoginPanelAndTheCachedSessionIsReadAfterARestart()
        {
            App.Start();
            // Clears any cached session first, so the checks after the wrong password prove that a
            // failed login writes nothing.
            PassportDataMgr.Instance.CleanCache();
            string phone = App.Register("secret1");

            App.Type("login_panel.passport", "wrong1");
            App.Tap("login_panel.login_btn");
            Assert.Equal(LocalLanguage.PASSWD_ERROR, App.Tip());
            Assert.False(PassportDataMgr.Instance.Cached);
            Assert.False(File.Exists(ResPathsDefine.PassportDataCacheFile));
            // The login button must be enabled again after the error, so the user can retry.
            Assert.True(GRoot.inst.FindByPath("login_panel.login_btn").enabled);

            App.Login("secret1");
            var session = PassportDataMgr.Instance.Data;
            Assert.False(session.Tmp);
            // The nickname is the phone with its middle four digits masked, e.g. 13901234567 gives
            // 139****4567.
            Assert.Equal(phone.Substring(0, 3) + "****" + phone.Substring(7), session.Nickname);
            Assert.True(File.Exists(ResPathsDefine.PassportDataCacheFile));

            // A new PassportDataMgr reads only the cache file, standing in for an app restart.
            var restarted = new PassportDataMgr();
            Assert.True(restarted.Cached);
            Assert.Equal(session.UId, restarted.Data.UId);
            Assert.Equal(session.Token, restarted.Data.Token);
            Assert.False(restarted.Data.Tmp);
        }

        [Fact]
        public void TheGuestButtonOnTheShelfsLoginPanelGivesATmpSessionAndTheShelfAsksForItsMessages()
        {
            // The program from its start: the shelf's silent visitor login, then the user's guest button.
            Assert.NotNull(TestEnv.Server);
            PassportDataMgr.Instance.CleanCache();
            // Stored before EngineHost.Reset so that the restarted player reads it at startup.
            PlayerPrefs.SetInt("kintropageshowed", 1);
            EngineHost.Reset();
            MirenorHost.Player.Start();
            App.Tap("MainPage.btn_personCenter");
            var log = new System.Collections.Generic.List<string>();
            // Log capture starts just before the guest tap, so only messages logged from then on
            // are searched.
            Application.LogCallback onLog = (text, stack, type) => log.Add(text);
            Application.logMessageReceived += onLog;
            App.Tap("login_panel.visitor_btn");
            Assert.True(EngineHost.RunUntil(() => PageMgr.Instance.GetPage<PassportUIPanel>() == null, 600), GRoot.inst.DumpTree());
            var session = PassportDataMgr.Instance.Data;
            Assert.True(session.Tmp);
            Assert.Equal(LocalLanguage.VISOTOR + "_" + session.UId, session.Nickname);
            // The cache written to disk also holds the temporary session.
            Assert.True(new PassportDataMgr().Data.Tmp);
            // MainPage's login handler asks for the messages: the reply lists the server's notices.
            EngineHost.RunUntil(() => log.Exists(l => l.Contains("\"title\":\"Welcome\"")), 300);
            // The handler is removed before asserting, so a failed assert doesn't leave it
            // attached.
            Application.logMessageReceived -= onLog;
            Assert.Contains(log, l => l.Contains("\"title\":\"Welcome\""));
        }

        [Fact]
        public void AnOrderThatWasNotPaidLeavesTheBooksGoodsNotOwned()
        {
            App.Start();
            App.LogInNewUser();
            var iap = SingletonComponent<IAPNetWorkDispatcher>.Instance;
            var list = (GoodsListMsgParser)App.Await(Event_Id.GetProductsInfo, () => iap.GetGoodsListReq(1));
            // The server's goods list for book 1 holds goods 101 and 102, and none of them is
            // owned by a new user.
            Assert.Equal(new[] { 101, 102 }, list.GoodsDataList.ConvertAll(g => g.id).ToArray());
            Assert.All(list.GoodsDataList, g => Assert.False(g.user_goods));

            var order = (PayOrderMsgParser)App.Await(Event_Id.CreateProductOrder, () => iap.CreateProductOrder(101, PayChannel.AliPay));
            string orderId = order.Data.order_id;
            Assert.False(string.IsNullOrEmpty(orderId));
            bool paid = false;
            Action<object> onPaid = o => paid = true;
            // Counts receipt success; it must stay false, because the server never received
            // payment.
            GlobalEvent.Instance.AddListener(Event_Id.VerifyReceiptDataResult, onPaid);
            // The Alipay SDK reports success to IAPUnityHelper; the server was never paid.
            IAPUnityHelper.Instance.AlipayResponse(LitJson.JsonMapper.ToJson(new System.Collections.Generic.Dictionary<string, string>
            {
                { "resultStatus", "9000" },
                { "result", "{\"alipay_trade_app_pay_response\":{\"out_trade_no\":\"" + orderId + "\"}}" }
            }));
            // The client verifies the receipt with the server. Failure shows the waiting panel
            // with RECEIPT_VERIFY_FAILED in its tree.
            Assert.True(EngineHost.RunUntil(() => App.Shown("WaitingNetWorkRspPanel") && GRoot.inst.DumpTree().Contains(LocalLanguage.RECEIPT_VERIFY_FAILED), 600), GRoot.inst.DumpTree());
            GlobalEvent.Instance.RemoveListener(Event_Id.VerifyReceiptDataResult, onPaid);
            Assert.False(paid);

            // Fetches the list again after the failed verification; the goods must still be
            // unowned.
            list = (GoodsListMsgParser)App.Await(Event_Id.GetProductsInfo, () => iap.GetGoodsListReq(1, true));
            Assert.All(list.GoodsDataList, g => Assert.False(g.user_goods));
            // Closes the failure panel so it doesn't block later tests.
            PageMgr.Instance.RemovePage<WaitingNetResponsePanel>();
        }

        [Fact]
        public void AnotherUsersLoginFetchesThatUsersAvatar()
        {
            App.Start();
            bool got = false;
            // Fetches the current avatar before the new login, as a reference to compare against.
            PassportDataMgr.Instance.GetAvatarImage(() => got = true);
            Assert.True(TestEnv.RunUntilInTime(() => got, 10), "no avatar");
            Texture2D before = PassportDataMgr.Instance.AvatarImage;
            App.LogInNewUser();
            got = false;
            PassportDataMgr.Instance.GetAvatarImage(() => got = true);
            Assert.True(TestEnv.RunUntilInTime(() => got, 10), "no avatar");
            // A different texture instance shows that the new user's avatar was fetched, not the
            // cached one reused.
            Assert.NotSame(before, PassportDataMgr.Instance.AvatarImage);
            // The fetched avatar is saved under the user data directory, in a file named after the
            // user's UId.
            Assert.True(File.Exists(ResPathsDefine.UserDataDirectory + "avatarImage_" + PassportDataMgr.Instance.Data.UId + ".png"));
        }

        [Fact]
        public void SigningInOnTheAccountPageMarksTheTaskDoneAndShowsTheNewScore()
        {
            App.Start();
            App.LogInNewUser();
            PageMgr.Instance.ShowPage<AccountPage>(PageModule.TalnoDex, "AccountPage");
            var tasks = Singleton<TaskManager>.Instance;
            // The sign-in task's Info is filled only after the page's task list reply is applied.
            Assert.True(EngineHost.RunUntil(() => tasks.getSignInTask().Info != null, 600), "task list not applied");
            Assert.False(tasks.getSignInTask().IsDone);
            GTextField score = null;
            // The score field is looked up again on each poll until it is visible, then kept for
            // the checks below.
            Assert.True(EngineHost.RunUntil(() => (score = (GTextField)GRoot.inst.FindByPath("info_account.item_rewards.text_number")).visible, 600));
            Assert.Equal("0", score.text);
            Assert.True(GRoot.inst.FindByPath("info_account.btn_signIn").visible);
            Assert.False(GRoot.inst.FindByPath("info_account.text_signed").visible);

            App.Tap("info_account.btn_signIn");
            // Signing in changes the score from 0 to 5 and marks the task done.
            Assert.True(EngineHost.RunUntil(() => tasks.getSignInTask().IsDone && score.text == "5", 600), "score " + score.text);
            Assert.False(GRoot.inst.FindByPath("info_account.btn_signIn").visible);
            Assert.True(GRoot.inst.FindByPath("info_account.text_signed").visible);

            // The rewards row opens the score detail; back returns to the list.
            App.Tap("info_account.item_rewards");
            Assert.Equal(LocalLanguage.Title_ScoreInfo, GRoot.inst.FindByPath("AccountPage.top.title").text);
            App.Tap("AccountPage.top.button_back");
            Assert.Equal(LocalLanguage.Title_AccoutPage, GRoot.inst.FindByPath("AccountPage.top.title").text);
            PageMgr.Instance.RemovePage<AccountPage>();
        }

        [Fact]
        public void NewMessagesFromTheServerLightTheMainPagesBadge()
        {
            App.Start();
            App.LogInNewUser();
            // The app restarted on a device that has seen no message yet.
            PageMgr.Instance.RemovePage<MainPage>();
            Singleton<NotificationManager>.Instance.HasNewMsg = false;
            // An empty read list and a saved message id of 0 mean no message counts as seen.
            File.WriteAllText(ResPathsDefine.NotificationSaveFile, "{\"readMsgs\":[],\"savedMsgId\":0}");
            Singleton<NotificationManager>.Instance.Load();
            var badge = PageMgr.Instance.ShowPage<MainPage>("TalnoDex", "MainPage").root.GetChild("button_msg").asCom.GetChild("new");
            Assert.False(badge.visible);
            Assert.True(EngineHost.RunUntil(() => badge.visible, 600), GRoot.inst.DumpTree());
            Assert.Equal(2, Singleton<NotificationManager>.Instance.MsgCount);
            // After the server's two messages, the saved file records savedMsgId 2.
            Assert.Contains("\"savedMsgId\":2", File.ReadAllText(ResPathsDefine.NotificationSaveFile));
        }

        [Fact]
        public void AnExpiredLoginReplyClearsTheSessionAndOpensTheLoginPanel()
        {
            App.Start();
            App.LogInNewUser();
            var session = PassportDataMgr.Instance.Data;
            // Caches a copy of the session with the token replaced by an invalid one and every
            // other field kept, so the next request is rejected by the server.
            PassportDataMgr.Instance.CacheToLocal(new PassportData(session.UId, session.Nickname, "expired", session.ExpireTime, session.RefreshToken, false));
            Singleton<NotificationManager>.Instance.RequestNotifications(null);
            // The rejected request should open the login panel.
            Assert.True(EngineHost.RunUntil(() => App.Shown("login_panel"), 600), GRoot.inst.DumpTree());
            Assert.False(PassportDataMgr.Instance.Cached);
            // The cached session is cleared both in memory and on disk.
            Assert.False(File.Exists(ResPathsDefine.PassportDataCacheFile));
            PageMgr.Instance.RemovePage<PassportUIPanel>();
        }

        [Fact]
        public void ARequestToAServerThatIsDownEndsInTheLostNetworkError()
        {
            App.Start();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Binding to port 0 gets a free port from the OS. Stopping the listener leaves that
            // port closed, so the request below finds nothing listening there.
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            HttpResponse answer = null;
            new HttpRequest("http://127.0.0.1:" + port + "/bookstore/bookstore/goodsList",
                new GoodsListMsgParser(this, r => answer = r, HttpDataType.Text)).SendRequest();
            // The response object is the parser itself, handed back through the callback.
            Assert.True(EngineHost.RunUntil(() => answer != null, 600));
            Assert.Equal(LocalLanguage.MAYBE_NET_LOST, answer.ErrorMsg);
            // The error path still leaves an empty goods list, not null.
            Assert.Empty(((GoodsListMsgParser)answer).GoodsDataList);
        }
    }
}

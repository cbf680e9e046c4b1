/*
 * Opens and walks the app's screens by clicking FairyGUI paths, without running Loading. The
 * constructor rebuilds the objects and the setup steps that Loading provides, then hides every
 * GRoot child but the page manager's root view. Dispose closes the pages and fails the test if
 * anything threw during it. Static flags carry two facts across the per-test instances: whether
 * TaskManager was initialised, and whether the fixed phone account was registered.
 * ShowMainAsGuest, LogIn and Answer build the guest and formal sessions. The tests then check
 * navigation, page lookup by name, localisation, the fade switch and the gallery sort menu.
 */
using System;
using System.Collections.Generic;
using System.Net;
using FairyGUI;
using LitJson;
using Mirenor.Passport;
using Mirenor.TalnoDex;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.I18n;
using RalviTor.AssetBundles;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Mirenor.Tests
{
    /// <summary>
    /// The screens as the pages open each other, from the steps of Loading that the page manager
    /// needs, with the scene objects the fade turns off (EasyTouch, EventSystem).
    /// </summary>
    public class ScreenTests : IDisposable
    {
        const string Phone = "13800000031", Password = "secret3";
        /// <summary>
        /// Static, so they survive the new instance made for each test: the account is registered
        /// once and TaskManager is initialised once per run.
        /// </summary>
        static bool registered, tasksReady;
        /// <summary>
        /// Count of engine exceptions when setup ends; Dispose checks only those thrown afterwards.
        /// </summary>
        int excBefore;

        public ScreenTests()
        {
            TestEnv.SyncBundles();
            if (EasyTouch.instance == null)
                new GameObject("EasyTouch").AddComponent<EasyTouch>();
            if (EventSystem.current == null)
                new GameObject("EventSystem").AddComponent<EventSystem>();
            // Made by Loading.Awake.
            if (AndroidBackKeyListener.Instance == null)
                new GameObject("AOSBackKeyListener").AddComponent<AndroidBackKeyListener>();
            // Loading.Init's order: resources, UI config, page manager, texts, HSSD.
            RalviTor.Core.PTMonoSingleton<PTResourceManager>.Instance.Initialize();
            FairyGUIConfig.Init();
            if (PageMgr.Instance == null || PageMgr.Instance.rootView.isDisposed)
                PageMgr.Initialize();
            I18nMgr.Load();
            // Loaded before the tests that count visible books from its data.
            Singleton<HssdManager>.Instance.Load();
            if (!tasksReady)
                Singleton<TaskManager>.Instance.init();
            tasksReady = true;
            PageMgr.Instance.Dispose();
            // Screens left by earlier tests (older page roots, panels) would take the paths and clicks.
            for (int i = 0; i < GRoot.inst.numChildren; i++)
                GRoot.inst.GetChildAt(i).visible = GRoot.inst.GetChildAt(i) == PageMgr.Instance.rootView;
            // Two frames let the hiding and disposal settle before the exception baseline is
            // taken.
            EngineHost.RunFrames(2);
            excBefore = EngineHost.Exceptions.Count;
        }

        public void Dispose()
        {
            // Hiding the menu shows MainPage again, which must not have been disposed yet.
            PageMgr.Instance.HidePage<MenuPage>();
            EngineHost.RunFrames(5);
            PageMgr.Instance.Dispose();
            EngineHost.RunFrames(2);
            // Nothing the screens ran in the frames (coroutines, handlers, disposal) threw.
            var thrown = EngineHost.Exceptions.GetRange(excBefore, EngineHost.Exceptions.Count - excBefore);
            // The message lists each new exception.
            Assert.True(thrown.Count == 0, string.Join("\n", thrown));
        }

        static GObject Find(string path)
        {
            return GRoot.inst.FindByPath(path);
        }

        static bool Shown(string path)
        {
            GObject o = Find(path);
            return o != null && o.onStage;
        }

        /// <summary>
        /// Unlike App.Tap, this makes no retry: a refused click fails at once with its reason and
        /// the tree.
        /// </summary>
        static void Click(string path)
        {
            string refused = GRoot.inst.Click(path);
            Assert.True(refused == null, path + ": " + refused + "\n" + GRoot.inst.DumpTree());
        }

        /// <summary>MainPage as AdvertisementWnd.OpenWnd shows it with no session: it logs a guest in by itself.</summary>
        static MainPage ShowMainAsGuest()
        {
            PassportDataMgr.Instance.CleanCache();
            MainPage main = PageMgr.Instance.ShowPage<MainPage>("TalnoDex", "MainPage");
            // Ready means a guest session is cached, MainPage's mask is hidden and GRoot accepts
            // touches, all within the limit of 900.
            Assert.True(EngineHost.RunUntil(() => PassportDataMgr.Instance.Cached && !main.root.GetChild("mask").visible && GRoot.inst.touchable, 900), GRoot.inst.DumpTree());
            Assert.True(PassportDataMgr.Instance.Data.Tmp);
            return main;
        }

        static string Answer(MsgResponseId id, Action<PassportNetworkDispatcher> send)
        {
            var d = PassportNetworkDispatcher.Instance;
            // A sentinel: the handler sets null on success or the error text on failure, so "none"
            // means no reply yet and success returns null.
            string error = "none";
            d.AddMsgResponse(id, (err, data) => error = string.IsNullOrEmpty(err) ? null : err);
            send(d);
            Assert.True(EngineHost.RunUntil(() => error != "none", 900), id + " not answered");
            d.RemoveMsgResponse(id);
            return error;
        }

        /// <summary>The guest opens the login panel from MainPage and logs in with a registered phone.</summary>
        static void LogIn()
        {
            // The phone number is fixed, so the static flag keeps registration to the first LogIn
            // of a run.
            if (!registered)
            {
                Answer(MsgResponseId.VERFICATION_CODE, d => d.PhoneVerificationCodeRequest(Phone, PhoneVerficationCodeType.REGISTER));
                // The test server exposes the code it sent for this phone and action.
                string code = JsonMapper.ToObject(new WebClient().DownloadString(TestEnv.Server + "/__test/code?mobile=" + Phone + "&action=register"))["data"]["code"].ToString();
                Assert.Null(Answer(MsgResponseId.REGISTER, d => d.RegisterRequest(Phone, Password, code)));
                registered = true;
            }
            Click("MainPage.btn_personCenter");
            // The login panel is found under PassportPanel and must be touchable before input.
            Assert.True(EngineHost.RunUntil(() => Shown("PassportPanel.login_panel") && GRoot.inst.touchable, 60), GRoot.inst.DumpTree());
            Assert.Null(GRoot.inst.Input("PassportPanel.login_panel.phone_number", Phone));
            Assert.Null(GRoot.inst.Input("PassportPanel.login_panel.passport", Password));
            Click("PassportPanel.login_panel.login_btn");
            // Done once the passport panel is removed and input works again; the session must then
            // be formal, not a guest's.
            Assert.True(EngineHost.RunUntil(() => PageMgr.Instance.GetPage<PassportUIPanel>() == null && GRoot.inst.touchable, 900), GRoot.inst.DumpTree());
            Assert.False(PassportDataMgr.Instance.Data.Tmp);
        }

        [Fact]
        public void MainPageSendsAGuestToTheLoginPanelAndAFormalAccountToTheMenu()
        {
            MainPage main = ShowMainAsGuest();
            int books = 0;
            // Counts only books with a positive VisibleSlot, e.g. 4 such books give 7 list items.
            foreach (var b in Singleton<HssdManager>.Instance.Data.Books.Values)
                if (b.VisibleSlot > 0)
                    books++;
            // Blank cells at both ends and the shop cell after the books.
            Assert.Equal(books + 3, main.root.GetChild("BookShowPage").asCom.GetChild("book_list").asList.numItems);
            // A guest has no menu button.
            Assert.False(main.root.GetChild("button_menu").visible);

            LogIn();
            // The menu page is created only when a formal user presses the person-centre button.
            Assert.Null(PageMgr.Instance.GetPage<MenuPage>());
            Click("MainPage.btn_personCenter");
            Assert.True(Shown("MenuPage"), GRoot.inst.DumpTree());
            // Opening the menu hides MainPage.
            Assert.False(main.root.visible);
            Assert.Equal(PassportDataMgr.Instance.Data.Nickname, Find("MenuPage.item_account.text_account").text);
        }

        [Fact]
        public void FromTheMenuSettingsShowTheScoreThenAboutAndPrintOpen()
        {
            ShowMainAsGuest();
            LogIn();
            Click("MainPage.btn_personCenter");
            Click("MenuPage.configBtn");
            // Settings replaces the menu.
            Assert.False(Shown("MenuPage"));
            Assert.True(EngineHost.RunUntil(() => Shown("AccountPage.info_account.item_rewards.text_number"), 900), GRoot.inst.DumpTree());
            Assert.Equal("0", Find("AccountPage.info_account.item_rewards.text_number").text);
            Assert.Equal(LocalLanguage.Title_AccoutPage, Find("AccountPage.top.title").text);

            Click("AccountPage.info_account.item_about");
            Assert.True(Shown("AboutPage"));
            Assert.False(Shown("AccountPage"));
            // The about page shows the app version with a "V" in front.
            Assert.Equal("V" + RalviTor.Core.PTUniInterface.GetAppVersion(), Find("AboutPage.info_about.item_version.text_version").text);

            Click("AboutPage.top.button_back");
            Click("AccountPage.top.button_back");
            Assert.True(Shown("MenuPage"));
            Click("MenuPage.btn_print");
            Assert.True(Shown("PrintPage"));
            Click("PrintPage.button_close");
            // Closing the print page removes it, not just hides it, and MainPage shows again.
            Assert.Null(PageMgr.Instance.GetPage<PrintPage>());
            Assert.True(Shown("MainPage"));
        }

        [Fact]
        public void ShowingAPageByNameBeforeItIsCreatedShowsNothingAndWarns()
        {
            // Kept to prove the failed ShowPage below doesn't change the current page.
            BasePage cur = PageMgr.Instance.curPage;
            var warnings = new List<string>();
            // Only warnings are collected; the handler is detached in finally even if ShowPage
            // throws.
            Application.LogCallback log = (text, stack, type) => { if (type == LogType.Warning) warnings.Add(text); };
            Application.logMessageReceived += log;
            try
            {
                PageMgr.Instance.ShowPage("PrintPage");
            }
            finally
            {
                Application.logMessageReceived -= log;
            }
            Assert.Null(PageMgr.Instance.GetPage<PrintPage>());
            Assert.Same(cur, PageMgr.Instance.curPage);
            Assert.Contains(warnings, w => w.Contains("PrintPage"));

            // Once created, the same name shows the page and makes it current.
            PrintPage print = PageMgr.Instance.CreatePage<PrintPage>("TalnoDex", "PrintPage");
            PageMgr.Instance.ShowPage("PrintPage");
            Assert.Same(print, PageMgr.Instance.curPage);
        }

        [Fact]
        public void LocalizedGivesEachLanguagesTextForAKey()
        {
            // The language is global, so it is restored in finally for the other tests.
            Language before = I18nMgr.language;
            try
            {
                I18nMgr.language = Language.Chinese;
                Assert.Equal("确定", I18nMgr.Localized("CONFIRM_BTN_TXT"));
                I18nMgr.language = Language.English;
                Assert.Equal("OK", I18nMgr.Localized("CONFIRM_BTN_TXT"));
                // An unknown key comes back as the key itself.
                Assert.Equal("NO_SUCH_KEY", I18nMgr.Localized("NO_SUCH_KEY"));
            }
            finally
            {
                I18nMgr.language = before;
            }
        }

        [Fact]
        public void FadeSwitchBlocksInputDuringTheFlashAndCallsBackAfterIt()
        {
            ShowMainAsGuest();
            GObject flash = PageMgr.Instance.rootView.GetChild("flash");
            bool done = false;
            PageMgr.Instance.FadeSwitch(() => done = true);
            // The callback is not run synchronously; it waits for the flash to finish.
            Assert.False(done);
            Assert.True(flash.visible);
            // During the flash GRoot refuses the click and returns a reason.
            Assert.NotNull(GRoot.inst.Click("MainPage.btn_personCenter"));
            // EasyTouch and the EventSystem are disabled too, so no input path is open during the
            // flash.
            Assert.False(EasyTouch.instance.enable);
            Assert.False(EventSystem.current.enabled);

            // When the callback runs, the flash is hidden and every input path is enabled again.
            Assert.True(EngineHost.RunUntil(() => done, 30));
            Assert.False(flash.visible);
            Assert.True(GRoot.inst.touchable);
            Assert.True(EasyTouch.instance.enable);
            Assert.True(EventSystem.current.enabled);
        }

        [Fact]
        public void GallerysSortButtonShowsAndHidesTheSortMenu()
        {
            // The current book is set before the gallery opens.
            Singleton<BookManager>.Instance.CurBookID = 1;
            GalleryPage gallery = PageMgr.Instance.ShowPage<GalleryPage>("Gallery", "CardsPanel");
            // Clicks are made only after the gallery's mask is hidden.
            Assert.True(EngineHost.RunUntil(() => !gallery.root.GetChild("mask").visible, 300), GRoot.inst.DumpTree());
            Assert.False(Shown("CardsPanel.top.sort_card_menu_panel"));
            Click("CardsPanel.top.sort_card_menu_btn");
            Assert.True(Shown("CardsPanel.top.sort_card_menu_panel"));
            // A second click on the same button closes the menu.
            Click("CardsPanel.top.sort_card_menu_btn");
            Assert.False(Shown("CardsPanel.top.sort_card_menu_panel"));
        }
    }
}

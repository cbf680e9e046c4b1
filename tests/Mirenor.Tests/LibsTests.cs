/*
 * Checks three library hooks from the running program. In the first, the splash video's end loads
 * build index 1. In the second, the shop web view's messages start a pay call only for the wx
 * channel and close the shop. In the third, an album icon download lands in the memory cache and
 * in a file. The splash test keeps static flags because registered scenes last for the whole
 * process, while the test itself may run again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Mirenor.Passport;
using Mirenor.Plugins.Splash;
using Mirenor.TalnoDex;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.Http;
using Mirenor.TalnoDex.IAP;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Mirenor.Tests
{
    public class LibsTests
    {
        /// <summary>
        /// scenesRegistered stops the scenes from being registered twice. splashArmed lets the
        /// splash scene build its video objects only for this test's own load, and the builder
        /// clears it again at once.
        /// </summary>
        static bool splashArmed, scenesRegistered;

        [Fact]
        public void TheSplashLoadsSceneOneWhenItsVideoEnds()
        {
            TestEnv.SyncBundles();
            if (!scenesRegistered)
            {
                // Built once, when this test loads it, whatever else loads scenes.
                SceneManager.RegisterScene("LibsTestsSplash", () =>
                {
                    if (!splashArmed)
                        return;
                    splashArmed = false;
                    var video = new GameObject("VideoManager");
                    video.AddComponent<MediaPlayerCtrl>().m_strFileName = "splash.mp4";
                    video.AddComponent<PTSplash>();
                });
                SceneManager.RegisterScene("LibsTestsNext", null);
                scenesRegistered = true;
            }
            splashArmed = true;
            SceneManager.LoadScene("LibsTestsSplash");
            // One frame lets the loaded scene build its objects.
            EngineHost.Frame();
            var media = GameObject.Find("VideoManager").GetComponent<MediaPlayerCtrl>();
            // A 30-frame video is expected to end after about one second, which the time range
            // below checks.
            media.VideoLengthFrames = 30;
            int loaded = -1;
            float start = Time.time;
            UnityEngine.Events.UnityAction<Scene, LoadSceneMode> onLoaded = (scene, mode) => loaded = scene.buildIndex;
            SceneManager.sceneLoaded += onLoaded;
            try
            {
                // Bounded at 120 frames; the handler is removed in finally so it cannot fire for
                // later tests.
                Assert.True(EngineHost.RunUntil(() => loaded >= 0, 120), "the video's end loaded no scene");
            }
            finally
            {
                SceneManager.sceneLoaded -= onLoaded;
            }
            Assert.Equal(1, loaded);
            // The video's end, well before the 6-second fallback.
            Assert.InRange(Time.time - start, 0.9f, 1.2f);
            // After the scene change, the splash objects are gone.
            Assert.Null(GameObject.Find("VideoManager"));
        }

        [Fact]
        public void TheShopPagesPayMessageStartsWechatPayWithItsOrderAndCloseClosesTheShop()
        {
            App.Start();
            App.LogInNewUser();
            MarketWnd.OpenWnd();
            var web = UnityEngine.Object.FindObjectOfType<UniWebView>();
            // The shop page is opened with the logged-in user's uid and token and the app id.
            Assert.Equal(TestEnv.Server + "/home?uid=" + PassportDataMgr.Instance.Data.UId + "&token=" + PassportDataMgr.Instance.Data.Token + "&appid=YOUR_APP_ID", web.url);
            var calls = new List<string>();
            // Pay calls are seen only through their log lines, so only those lines are collected.
            Application.LogCallback log = (text, stack, type) => { if (text.Contains("WXPayEntryActivity.StartPay")) calls.Add(text); };
            Application.logMessageReceived += log;
            try
            {
                string order = "{\"appid\":\"wx-app\",\"partnerid\":\"p1\",\"prepayid\":\"MO00000042\",\"noncestr\":\"n1\",\"timestamp\":\"1700000000\",\"sign\":\"s1\"}";
                // The same order on the alipay channel must start no call.
                web.ReceiveMessageFromPage("uniwebview://pay?msg_type=pay&channel=alipay&order=" + Uri.EscapeDataString(order));
                Assert.Empty(calls);
                web.ReceiveMessageFromPage("uniwebview://pay?msg_type=pay&channel=wx&order=" + Uri.EscapeDataString(order));
                Assert.Single(calls);
                // The order's fields are passed in order, with Sign=WXPay inserted after the
                // prepay id.
                Assert.Contains("IAPUnityHelper, wx-app, p1, MO00000042, Sign=WXPay, n1, 1700000000, s1", calls[0]);
            }
            finally
            {
                Application.logMessageReceived -= log;
            }

            // The close message takes one frame to remove the shop and its web view and to return
            // to MainPage.
            web.ReceiveMessageFromPage("uniwebview://close?msg_type=close");
            EngineHost.Frame();
            Assert.Null(PageMgr.Instance.GetPage<MarketWnd>());
            Assert.True(App.Shown("MainPage"));
            Assert.Null(UnityEngine.Object.FindObjectOfType<UniWebView>());
        }

        [Fact]
        public void AnAlbumIconIsKeptOnDiskWhenTheMachineHasFreeSpace()
        {
            App.Start();
            App.LogInNewUser();
            // Waits for the GetProductsInfo event that answers the goods list request.
            App.Await(Event_Id.GetProductsInfo, () => IAPNetWorkDispatcher.Instance.GetGoodsListReq(2, true));
            // Before the load, the icon is neither cached nor on disk.
            Assert.Null(Singleton<AlbumIconCache>.Instance.GetAlbumIconFromCache(2, 202));
            string file = Utils.GetStoryIconPath(2, 202);
            Assert.False(File.Exists(file));
            var loader = new CustomGLoader();
            loader.LoadAlbumIcon(2, 202);
            // Bounded at 600 frames; the cache entry is the sign that the download has finished.
            Assert.True(EngineHost.RunUntil(() => Singleton<AlbumIconCache>.Instance.GetAlbumIconFromCache(2, 202) != null, 600), "icon not downloaded");
            Assert.NotNull(loader.texture);
            // The same download is also expected to be written to disk.
            Assert.True(File.Exists(file), "icon not written to disk");
            loader.Dispose();
        }
    }
}

/*
 * Drives the program from its start through the host's input lines to check behaviour that only a
 * device delivers. One test captures a colouring page's region and expects exactly one new gallery
 * card for that page's role and book. The other binds a parent's assistant, sends a push message
 * and follows the lock screen from its start to its end. Launch, Do and Dispose give every test
 * the same frame: a fresh engine, a failure on any refused input line, and a failure on any engine
 * exception left at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FairyGUI;
using LitJson;
using Mirenor.TalnoDex;
using Mirenor.TalnoDex.Hssd;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Mirenor.Tests
{
    /// <summary>
    /// What only the device delivers, walked from the program's start: the region capture of a
    /// colouring page, a push from the push service, the back key.
    /// </summary>
    public class DeviceTests : IDisposable
    {
        /// <summary>
        /// These parent-control preference keys are cleared before and after the push test, so
        /// stored binding or play state never leaks between runs.
        /// </summary>
        static readonly string[] ParentControlKeys = { "key_assist_uid", "key_assist_token", "ralvitor_playerinfo_initusenum", "ralvitor_playerinfo_initusetime",
            "ralvitor_playerinfo_usenum", "ralvitor_playerinfo_state", "ralvitor_playerinfo_timecounter", "ralvitor_playerinfo_curtime", "ralvitor_playerinfo_date" };

        // Each test launches; a launch clears the list, so all of these are the test's own.
        public void Dispose()
        {
            // Runs after each test and lists every recorded exception in the failure message.
            Assert.True(EngineHost.Exceptions.Count == 0, string.Join("\n", EngineHost.Exceptions));
        }

        static void Do(string line)
        {
            string output = MirenorHost.Player.Do(line);
            // On a refused line, the host's output and the whole UI tree go into the failure
            // message.
            Assert.False(output.Contains("[host] refused"), output + GRoot.inst.DumpTree());
        }

        static void Launch()
        {
            Assert.NotNull(TestEnv.Server);
            // Marking the intro as seen, and saving that, lets the fresh start skip the intro.
            PlayerPrefs.SetInt("kintropageshowed", 1);
            PlayerPrefs.Save();
            EngineHost.Reset();
            MirenorHost.Player.Start();
        }

        [Fact]
        public void TheRegionCaptureOfAColouringPageIsSavedAsACardOfItsRoleInTheGallery()
        {
            Launch();
            // Book 1's colouring trial page.
            var hssd = Singleton<HssdManager>.Instance;
            // Single throws unless book 1 has exactly one trial page of the Tintage play type.
            ARPageSD page = hssd.getBookSDByBookId(1).ArPages.Select(p => hssd.Data.Arpages[p]).Single(p => p.TrialPage && p.PlayType == ARPlayTypeSD.Tintage);
            int role = hssd.Data.Roles[page.Role].RoleId;
            // A snapshot of the gallery before the capture, or an empty set if the folder is
            // missing, so the new file can be picked out afterwards.
            var before = new HashSet<string>(Directory.Exists(ResPathsDefine.PersonalGalleryImageFilePath) ? Directory.GetFiles(ResPathsDefine.PersonalGalleryImageFilePath) : new string[0]);
            Do("scroll book_list 0");
            Do("click book1");
            // The card cell's index is the role's position in the book's Roles list.
            Do("click card_detail.card_list." + hssd.getBookSDByBookId(1).Roles.IndexOf(page.Role) + ".loader");
            Do("click CardsPanel.card_list.0.card_image");
            Assert.NotNull(PageMgr.Instance.GetPage<ARPage>());
            // The AR tip does not always appear; it is dismissed only when it is there.
            if (GRoot.inst.FindByPath("TipAR.button") != null)
                Do("click TipAR.button");
            Do("track " + page.ArTaget);
            // The first track starts the page's download, and the second track, after it ends,
            // loads the model.
            Assert.True(EngineHost.RunUntil(() => !ARPage.IsDownLoading(), 3000), "page not downloaded");
            Do("track " + page.ArTaget);
            Transform target = GameObject.Find(page.ArTaget).transform;
            // The model counts as shown once any child of the target is active.
            Assert.True(EngineHost.RunUntil(() => target.Cast<Transform>().Any(c => c.gameObject.activeSelf), 300), "model not shown");

            // The region capture hands its texture on; the capture page saves it as a card.
            Assert.NotNull(VuforiaARHandler.Instance.UVCapture.GetUVTexture());
            Do("click arpage_uv.button_get_uv");
            Assert.NotNull(PageMgr.Instance.GetPage<CapturePage>());
            // A guide page may come before the capture panel; whichever one is showing is
            // confirmed.
            Do(GRoot.inst.FindByPath("GuidePage.button_confirm") != null ? "click GuidePage.button_confirm" : "click CapturePanel.capture_uv.button_confirm");
            Assert.Null(PageMgr.Instance.GetPage<CapturePage>());
            Do("lose " + page.ArTaget);
            Do("click ARPage.button_back");

            string[] saved = Directory.GetFiles(ResPathsDefine.PersonalGalleryImageFilePath).Where(f => !before.Contains(f)).ToArray();
            // Exactly one file is added by the capture.
            Assert.Single(saved);
            GList list = GRoot.inst.FindByPath("CardsPanel.card_list").asList;
            GalleryImageInfo card = Enumerable.Range(0, list.numChildren).Select(i => list.GetChildAt(i).displayObject.gameObject.GetComponent<CardItem>().clientInfo)
                .Single(c => c != null && c.imageName == Path.GetFileName(saved[0]));
            Assert.Equal(role, card.roleID);
            Assert.Equal(1, card.bookID);
            // The card is deleted again so the gallery is left as it was found.
            Singleton<GalleryManager>.Instance.DeleteImage(card, null);
        }

        [Fact]
        public void APushOfAParentsLimitsLocksTheGameAfterThePlayTimeForTheLockTime()
        {
            // A parent's assistant bound on this device, with a lock of one minute on the server.
            JsonData s = JsonMapper.ToObject(TestEnv.Post("/api/virtualLogin", "device_id=t16-parent-" + Guid.NewGuid().ToString("N")));
            // The server side is set to a lock_time of 1, the minute checked below.
            TestEnv.Post("/__test/weidu/limits", "uid=" + s["uid"] + "&play_times=0&game_times=0&lock_time=1");
            foreach (string key in ParentControlKeys)
                PlayerPrefs.DeleteKey(key);
            PlayerPrefs.SetString("key_assist_uid", s["uid"].ToString());
            PlayerPrefs.SetString("key_assist_token", s["token"].ToString());
            try
            {
                Launch();
                GameObject zaltaVio = GameObject.Find("ZaltaVio");
                GameObject lockPanel = zaltaVio.transform.Find("LockScreen(Clone)").gameObject;
                Text remaining = lockPanel.transform.Find("LabelRemain/timeremain").GetComponent<Text>();

                // The push service's message, as the native side delivers it: one minute of play.
                zaltaVio.SendMessage("OnGPushMessage", "{\"theme_id\": 1, \"content\": {\"use_num\": 0, \"use_time\": 1, \"product_list\": [\"YOUR_WEIDU_GAME_ID\"]}}");
                Assert.False(lockPanel.activeSelf);
                // 61 * 30 frames is a minute of play plus one second, if the host runs 30 frames a
                // second, as the 31-frame step below expects.
                Assert.True(EngineHost.RunUntil(() => lockPanel.activeSelf, 61 * 30), "not locked after the minute of play");
                Assert.Equal("1分0秒", remaining.text);
                EngineHost.RunFrames(31);
                // After 31 frames the countdown has dropped by one second.
                Assert.Equal("0分59秒", remaining.text);
                Assert.True(EngineHost.RunUntil(() => !lockPanel.activeSelf, 60 * 30), "the lock did not end after its minute");
            }
            finally
            {
                // Runs even on failure, so later launches start unbound.
                foreach (string key in ParentControlKeys)
                    PlayerPrefs.DeleteKey(key);
                PlayerPrefs.Save();
            }
        }
    }
}

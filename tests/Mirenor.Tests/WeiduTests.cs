/*
 * Starts the WeiDu add-on by creating a GameObject that carries PlayInfoProbe and ZaltaVio, with
 * GlobalData.ServerAddress set to the chosen server only while the components are added.
 * SessionWithLimits creates a guest login on the test server, sets its play limits there and, by
 * default, saves its uid and token under the key_assist_ prefs. The constructor destroys leftover
 * PTAssist objects, and Dispose destroys the objects the test made. Both then run Forget, which
 * deletes the saved prefs and the statistics cache file, so each test starts without a stored
 * login, counters or queued records. The tests check the play-info broadcasts, the lock screen,
 * push handling, the statistics queue, the puzzle and config loading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using LitJson;
using RalviTor;
using RalviTor.Event;
using RalviTor.SDK;
using RalviTor.WeiDu;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Mirenor.Tests
{
    /// <summary>
    /// The WeiDu add-on as the RalviTor framework object (ZaltaVio) starts it. Each test destroys
    /// its framework objects and the add-on's saved state, so the next start begins afresh.
    /// </summary>
    public class WeiduTests : IDisposable
    {
        /// <summary>Hears EVENT_LOGIN_PLAYINFO; it lives on the framework object, so the bus drops it with the object.</summary>
        class PlayInfoProbe : MonoBehaviour
        {
            public List<string> Got = new List<string>();
            /// <summary>
            /// Awake runs during AddComponent, so the listener is in place before ZaltaVio is added
            /// next and broadcasts.
            /// </summary>
            void Awake() { MessageManager.AddListener<int, int, int>(PTAssist.EVENT_LOGIN_PLAYINFO, On); }
            /// <summary>
            /// The limits are stored as "playTimes,gameTimes,lockTime". For example, 3, 20 and 7
            /// give "3,20,7".
            /// </summary>
            void On(int playTimes, int gameTimes, int lockTime) { Got.Add(playTimes + "," + gameTimes + "," + lockTime); }
        }

        /// <summary>
        /// Every pref the add-on saves for the login and the play counters, which Forget deletes.
        /// </summary>
        static readonly string[] SavedKeys = { "key_assist_uid", "key_assist_token", "ralvitor_playerinfo_initusenum", "ralvitor_playerinfo_initusetime",
            "ralvitor_playerinfo_usenum", "ralvitor_playerinfo_state", "ralvitor_playerinfo_timecounter", "ralvitor_playerinfo_curtime", "ralvitor_playerinfo_date" };
        /// <summary>
        /// The file where the statistics pusher queues records that it could not send.
        /// </summary>
        static readonly string Cache = Path.Combine(Application.persistentDataPath, "zaltavio/1.0.0");
        readonly List<GameObject> started = new List<GameObject>();

        public WeiduTests()
        {
            GlobalData.ServerAddress = TestEnv.Server;
            foreach (PTAssist old in UnityEngine.Object.FindObjectsOfType<PTAssist>())
                UnityEngine.Object.Destroy(old.gameObject);
            // Destroy takes effect only at the end of a frame, so one frame is run before the
            // saved state is cleared.
            EngineHost.Frame();
            Forget();
        }

        public void Dispose()
        {
            // Objects that a test has already destroyed compare equal to null in Unity and are
            // skipped.
            foreach (GameObject go in started)
                if (go != null) UnityEngine.Object.Destroy(go);
            EngineHost.Frame();
            GlobalData.ServerAddress = TestEnv.Server;
            Forget();
        }

        static void Forget()
        {
            foreach (string key in SavedKeys)
                PlayerPrefs.DeleteKey(key);
            // Save writes the deletions out, so the next start reads prefs without these keys.
            PlayerPrefs.Save();
            if (File.Exists(Cache))
                File.Delete(Cache);
        }

        GameObject StartZaltaVio(string server = null)
        {
            // The address is set before the components are added because their Awake runs inside
            // AddComponent. It is put back right after.
            GlobalData.ServerAddress = server ?? TestEnv.Server;
            var go = new GameObject("ZaltaVio");
            started.Add(go);
            go.AddComponent<PlayInfoProbe>();
            go.AddComponent<ZaltaVio>();
            GlobalData.ServerAddress = TestEnv.Server;
            return go;
        }

        /// <summary>A guest session on the server stand-in with the given WeiDu limits, saved as the parent assistant saves a login.</summary>
        static JsonData SessionWithLimits(int playTimes, int gameTimes, int lockTime, bool save = true)
        {
            // A fresh device id for each call makes every call create a new guest user.
            JsonData s = JsonMapper.ToObject(TestEnv.Post("/api/virtualLogin", "device_id=t9-weidu-" + Guid.NewGuid().ToString("N")));
            TestEnv.Post("/__test/weidu/limits", "uid=" + s["uid"] + "&play_times=" + playTimes + "&game_times=" + gameTimes + "&lock_time=" + lockTime);
            if (save)
            {
                // The uid and token are stored under the keys the add-on reads its login from.
                PlayerPrefs.SetString("key_assist_uid", s["uid"].ToString());
                PlayerPrefs.SetString("key_assist_token", s["token"].ToString());
            }
            return s;
        }

        static List<string> Heard(GameObject go) { return go.GetComponent<PlayInfoProbe>().Got; }

        static GameObject LockPanel(GameObject go) { return go.transform.Find("LockScreen(Clone)").gameObject; }

        /// <summary>
        /// The config is parsed again on each call, so a test can edit its copy without changing
        /// the asset.
        /// </summary>
        static XmlDocument Config()
        {
            var xml = new XmlDocument();
            xml.LoadXml(Resources.Load<TextAsset>("RalviTor/config").text);
            return xml;
        }

        [Fact]
        public void TheAssistLoginSendsTheSavedLoginAndBroadcastsTheLimitsOrZerosWhenItHasExpired()
        {
            JsonData s = SessionWithLimits(3, 20, 7);
            GameObject go = StartZaltaVio();
            Assert.True(EngineHost.RunUntil(() => Heard(go).Count > 0, 300), "no play info broadcast");
            // The first broadcast carries the limits that were set on the server.
            Assert.Equal("3,20,7", Heard(go)[0]);

            // A token the server rejects, so the next start's login fails.
            PlayerPrefs.SetString("key_assist_token", "expired");
            UnityEngine.Object.Destroy(go);
            // The frame lets the old object go before a new one starts and logs in again.
            EngineHost.Frame();
            go = StartZaltaVio();
            Assert.True(EngineHost.RunUntil(() => Heard(go).Count > 0, 300), "no play info broadcast");
            Assert.Equal("0,0,0", Heard(go)[0]);
            // After the rejected login the saved uid is reset to "0".
            Assert.Equal("0", PlayerPrefs.GetString("key_assist_uid", null));
            // The guest's real uid is not "0", so the "0" comes from the reset and not from the
            // server.
            Assert.NotEqual("0", s["uid"].ToString());
        }

        [Fact]
        public void PastTheDaysPlayTimeTheLockScreenShowsTheRemainingTimeUntilTheNextDay()
        {
            // Limits of 0 play times, 1 game time and 2 lock time: the lock comes after about a
            // minute of play.
            SessionWithLimits(0, 1, 2);
            GameObject go = StartZaltaVio();
            Assert.True(EngineHost.RunUntil(() => Heard(go).Contains("0,1,2"), 300), "limits not heard");
            float start = Time.time;
            // Runs up to 55 seconds of game time without asserting on the wait, so no lock may
            // show yet.
            EngineHost.RunUntil(() => Time.time - start >= 55f, 3000);
            Assert.False(LockPanel(go).activeSelf, "locked before the minute of play was over");
            Assert.True(EngineHost.RunUntil(() => LockPanel(go).activeSelf, 10 * 30), "not locked after a minute of play");
            // With lock time 2 the remaining-time label reads 2分0秒.
            Assert.Equal("2分0秒", LockPanel(go).transform.Find("LabelRemain/timeremain").GetComponent<Text>().text);

            // The lock stays on while the saved date is still today's.
            EngineHost.RunFrames(30);
            Assert.True(LockPanel(go).activeSelf);
            // Day % 28 + 1 never equals today. For example, day 5 gives 6 and day 28 gives 1, so
            // the saved date always looks like another day.
            PlayerPrefs.SetInt("ralvitor_playerinfo_date", DateTime.Now.Day % 28 + 1);
            Assert.True(EngineHost.RunUntil(() => !LockPanel(go).activeSelf, 6 * 30), "a new day did not lift the lock");
        }

        [Fact]
        public void APushLocksOnlyForThisGameAndOnlyOnceTheThemeIsRegistered()
        {
            SessionWithLimits(0, 0, 5);
            GameObject go = StartZaltaVio();
            Assert.True(EngineHost.RunUntil(() => Heard(go).Count > 0, 300), "no play info broadcast");
            var gpush = go.GetComponent<PTGPush>();
            // The push theme id and this game's id are read from the shipped config, so the pushes
            // match what the add-on registered.
            string theme = Config().SelectSingleNode("config/gpush/@controlThemeId").Value, game = Config().SelectSingleNode("config/wdinfopusher/@gameid").Value;
            // The push payload holds use_num and use_time of -1 and a product list that names only
            // this game.
            string lockAll = "{\"theme_id\": " + theme + ", \"content\": {\"use_num\": -1, \"use_time\": -1, \"product_list\": [\"" + game + "\"]}}";

            // A push that comes before the theme is registered is ignored.
            gpush.OnGPushMessage(lockAll);
            Assert.False(LockPanel(go).activeSelf, "a push before the theme registration was handled");
            // 180 frames give the add-on time to register the theme.
            EngineHost.RunFrames(6 * 30);
            // The same push naming only another game must not lock this one.
            gpush.OnGPushMessage(lockAll.Replace(game, "another_game"));
            Assert.False(LockPanel(go).activeSelf, "a push for another game locked this one");
            gpush.OnGPushMessage(lockAll);
            Assert.True(LockPanel(go).activeSelf, "the push did not lock");
            // The remaining time comes from the session's lock time of 5.
            Assert.Equal("5分0秒", LockPanel(go).transform.Find("LabelRemain/timeremain").GetComponent<Text>().text);
        }

        [Fact]
        public void AStatisticsRecordWaitsOnDiskWhileTheServerIsDownAndIsSentWhenItIsBack()
        {
            JsonData s = SessionWithLimits(0, 0, 5);
            // Port 0 lets the system pick a free port. The listener is stopped at once, so the
            // address refuses connections.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string closed = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The add-on starts against the closed address, so its send fails.
            GameObject go = StartZaltaVio(closed);
            EngineHost.Frame();
            // A custom record with two fields, which the pusher cannot send while the server is
            // down.
            go.GetComponent<PTWDInfoPusher>().SendInfoCustom(new List<PTWDInfoPusher.DataInfo> { new PTWDInfoPusher.DataInfo("event", "open_book"), new PTWDInfoPusher.DataInfo("book_id", "4") });
            EngineHost.RunFrames(60);
            string queued = File.ReadAllText(Cache);
            // Queued records are written as key:value| pairs, and the session uid is added to
            // them.
            Assert.Contains("event:open_book|", queued);
            Assert.Contains("uid:" + s["uid"] + "|", queued);

            UnityEngine.Object.Destroy(go);
            EngineHost.Frame();
            // A new start against the live server sends the queue, and the file is left empty.
            StartZaltaVio();
            Assert.True(EngineHost.RunUntil(() => File.ReadAllText(Cache) == "", 300), "the queued record was not sent");
        }

        [Fact]
        public void ThePuzzleOpensTheParentAssistantOnlyOnTheRightAnswer()
        {
            // The login is not saved, so the uid can reach the prefs only through AssistCallback.
            JsonData s = SessionWithLimits(2, 30, 4, false);
            string login = "{\"uid\": \"" + s["uid"] + "\", \"token\": \"" + s["token"] + "\"}";
            GameObject go = StartZaltaVio();
            Transform panel = null;
            // Puzzle paths are resolved under the panel's Container, and panel is set each time
            // the puzzle is opened.
            Func<string, Transform> find = path => panel.Find("Container/" + path);
            // The shown product is Image5's digit, with Image6's digit appended when Image6 is
            // shown, divided by Image1's number. For example, "1" and "2" make 12, and 12 / 3
            // gives 4.
            Func<int> answer = () =>
            {
                string product = find("mask/result/bg/Image5").GetComponent<Text>().text;
                if (find("mask/result/bg/Image6").gameObject.activeSelf)
                    product += find("mask/result/bg/Image6").GetComponent<Text>().text;
                return int.Parse(product) / int.Parse(find("mask/result/bg/Image1").GetComponent<Text>().text);
            };
            Action open = () =>
            {
                // Shows the puzzle with the given description, then waits until the occlusion is
                // hidden and the buttons can be used.
                go.GetComponent<ZenlaTor>().ShowPTCheckerPanel("Parents only");
                panel = go.transform.Find("PTCanvasNew(Clone)");
                Assert.Equal("Parents only", find("Description").GetComponent<Text>().text);
                Assert.True(EngineHost.RunUntil(() => !find("Occlusion").gameObject.activeSelf, 300), "the puzzle never became ready");
            };
            Action<bool> tap = right =>
            {
                // A wrong tap presses button answer % 9 + 1. For example, 4 gives 5 and 9 gives 1,
                // so it never matches an answer from 1 to 9.
                find("mask/butts/Button" + (right ? answer() : answer() % 9 + 1)).GetComponent<Button>().onClick.Invoke();
            };

            open();
            find("ButtonClose").GetComponent<Button>().onClick.Invoke();
            EngineHost.Frame();
            // A destroyed panel compares equal to null in Unity, so a closed puzzle makes panel
            // null.
            Assert.True(panel == null, "the close button left the puzzle open");

            open();
            tap(false);
            EngineHost.RunFrames(3 * 30);
            Assert.True(panel != null, "a wrong answer closed the puzzle");
            // A login callback before the right answer is ignored, so the saved uid stays at its
            // default of "0".
            go.GetComponent<PTAssist>().AssistCallback(login);
            Assert.Equal("0", PlayerPrefs.GetString("key_assist_uid", "0"));

            // The wrong answer reset the puzzle, so the same panel takes the right answer.
            tap(true);
            Assert.True(EngineHost.RunUntil(() => panel == null, 3 * 30), "the right answer after a wrong one did not close the puzzle");
            // After the right answer, the same callback saves the assistant's uid.
            go.GetComponent<PTAssist>().AssistCallback(login);
            Assert.Equal(s["uid"].ToString(), PlayerPrefs.GetString("key_assist_uid", "0"));
            // The saved login is then used, and the session's limits 2, 30 and 4 are broadcast.
            Assert.True(EngineHost.RunUntil(() => Heard(go).Contains("2,30,4"), 300), "the assistant's login was not used");
        }

        [Fact]
        public void AConfigWithoutTheAssistNodeLeavesTheAssistantUnstarted()
        {
            XmlDocument xml = Config();
            XmlNode assistNode = xml.SelectSingleNode("config/assist");
            // The assist node is removed from this copy of the config only.
            assistNode.ParentNode.RemoveChild(assistNode);
            var go = new GameObject("ZaltaVio");
            started.Add(go);
            // Loading a config without the node throws NullReferenceException, and the instance is
            // left unset.
            Assert.Throws<NullReferenceException>(() => go.AddComponent<PTAssist>().LoadConfig(xml.OuterXml));
            // xUnit's Assert.Throws matches the exact type, so asking for the missing instance
            // throws exactly System.Exception.
            Assert.Throws<Exception>(() => PTAssist.Instance);
        }

        [Fact]
        public void TheCheatCodeBlackSheepWallRebootsTheGameOnlyAfterTheSecretTapsAndNoOldPageListensOn()
        {
            var loaded = new List<int>();
            var log = new List<string>();
            UnityEngine.Events.UnityAction<Scene, LoadSceneMode> onLoaded = (scene, mode) => loaded.Add(scene.buildIndex);
            Application.LogCallback onLog = (text, stack, type) => log.Add(text);
            // The program from its start, a phone user on the account page (which listens for 2001).
            PlayerPrefs.SetInt("kintropageshowed", 1);
            Singleton<Mirenor.TalnoDex.TaskManager>.Instance.Reset();
            EngineHost.Reset();
            MirenorHost.Player.Start();
            App.LogInNewUser();
            // The gift notice shows once a process, after the login's requests.
            MirenorHost.Player.Do("frames 300");
            if (App.Shown("GiftNoticeWnd"))
                App.Tap("GiftNoticeWnd.closeBtn");
            App.Tap("MainPage.btn_personCenter");
            App.Tap("MenuPage.configBtn");
            Assert.True(App.Shown("AccountPage"), FairyGUI.GRoot.inst.DumpTree());
            // The scene and log handlers are added only now, so only loads and messages from the
            // cheat steps are recorded.
            SceneManager.sceneLoaded += onLoaded;
            Application.logMessageReceived += onLog;
            try
            {
                // Types the code into the GUI text field, presses the 输入 button, runs 2 frames,
                // then clears both so no input stays pressed.
                Action<string> enter = code => { GUI.TypedText = code; GUI.PressedButton = "输入"; EngineHost.RunFrames(2); GUI.TypedText = GUI.PressedButton = null; };

                // Before the secret taps the code must not reboot the game.
                enter("black sheep wall");
                Assert.Empty(loaded);
                Action taps = () =>
                {
                    foreach (char c in "811481148")
                    {
                        // Each digit from 1 to 9 picks a cell of a 3×3 screen grid. For example,
                        // '8' gives d = 7, which is column 1 and row 2, so the touch lands at (1.5
                        // × W / 3, 2.5 × H / 3).
                        int d = c - '1';
                        EngineHost.SetTouches(new Touch { position = new Vector2((d % 3 + 0.5f) * Screen.width / 3, (d / 3 + 0.5f) * Screen.height / 3) });
                        EngineHost.Frame();
                        // The touch is released between taps, so each digit counts as its own tap.
                        EngineHost.SetTouches();
                        EngineHost.Frame();
                    }
                };
                taps();
                // A different code after the taps does not reboot the game.
                enter("show me the monkey");
                Assert.Empty(loaded);
                enter("black sheep wall");
                // The right code after the taps loads scene 0.
                Assert.Equal(0, loaded[0]);

                // One game after the restart, and the old account page no longer answers the goods list.
                MirenorHost.Player.Do("frames 900");
                // After the reboot only one PageMgr exists, so the old one is gone.
                Assert.Single(UnityEngine.Object.FindObjectsOfType<Mirenor.TalnoDex.PageMgr>());
                Assert.True(App.Shown("MainPage"), FairyGUI.GRoot.inst.DumpTree());
                // The log is cleared so that only lines from opening the book are checked, and
                // opening the book brings a goods list.
                log.Clear();
                MirenorHost.Player.Do("scroll MainPage.BookShowPage.book_list 0");
                MirenorHost.Player.Do("click book1");
                Assert.True(App.Shown("OwnedBook"), FairyGUI.GRoot.inst.DumpTree());
                // The old account page must not handle that goods list or open a waiting panel.
                Assert.DoesNotContain(log, l => l.StartsWith("AccountPage-GoodsListRsp"));
                Assert.False(App.Shown("WaitingNetWorkRspPanel"));
                Assert.Empty(EngineHost.Exceptions);

                // The new game's cheat box reboots again.
                loaded.Clear();
                taps();
                enter("black sheep wall");
                Assert.Equal(0, loaded[0]);
                MirenorHost.Player.Do("frames 900");
                Assert.Single(UnityEngine.Object.FindObjectsOfType<Mirenor.TalnoDex.PageMgr>());
            }
            finally
            {
                // The handlers and the faked GUI input are removed even when an assertion fails.
                SceneManager.sceneLoaded -= onLoaded;
                Application.logMessageReceived -= onLog;
                GUI.TypedText = GUI.PressedButton = null;
            }
        }
    }
}

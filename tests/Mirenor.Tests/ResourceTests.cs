/*
 * Tests how bundles reach the persistent folder: shipped bundles copied on a first run or after an
 * app update, a hot update that fetches from the server folder only the items whose hash changed,
 * a book download that is checked again and deleted, a download that fails, and a story's audio
 * fetched before and after purchase. Each test drives the app through frames with EngineHost and
 * waits on callbacks or GlobalEvent ids. What a test writes into the server folder, the persistent
 * folder or PlayerPrefs it removes or restores in a finally block, so later tests see the synced
 * state.
 */
using System;
using System.IO;
using System.Xml;
using FairyGUI;
using Mirenor.Passport;
using Mirenor.TalnoDex;
using Mirenor.TalnoDex.Hssd;
using Mirenor.TalnoDex.Http;
using Mirenor.TalnoDex.IAP;
using Mirenor.TalnoDex.IAP.Content;
using RalviTor.AssetBundles;
using RalviTor.Core;
using UnityEngine;
using Xunit;

namespace Mirenor.Tests
{
    /// <summary>HotUpdateHandler as the scene holds it, but its end, which hands over to Loading (the start-up the
    /// boot runs once per run), is only recorded here.</summary>
    public class RecordingHotUpdateHandler : HotUpdateHandler
    {
        /// <summary>
        /// Polled by the hot-update test in place of the hand-over to Loading.
        /// </summary>
        public bool Finished;

        protected override void OnHotUpdateFinished()
        {
            Finished = true;
            // Only the component is destroyed; its game object and panel stay for the test to read
            // and destroy.
            Destroy(this);
        }
    }

    public class ResourceTests
    {
        /// <summary>
        /// The app's working copy of the bundles; Shipped is the copy packed with the app,
        /// ServerRes the folder the download tests expect the app to fetch from.
        /// </summary>
        static readonly string Bundles = Application.persistentDataPath + "/AssetBundles/Android/";
        static readonly string Shipped = Application.streamingAssetsPath + "/AssetBundles/Android/";
        static readonly string ServerRes = Path.GetFullPath(Application.dataPath + "/../stubs/Server/res");

        /// <summary>
        /// Starts the copy and runs frames until its callback fires, failing after 3000 frames.
        /// </summary>
        static void Sync()
        {
            bool done = false;
            PTResourceManager.Instance.SyncResToPersistentPath(() => done = true);
            Assert.True(EngineHost.RunUntil(() => done, 3000), "bundles not copied");
        }

        static void GuestSession()
        {
            App.Start();
            // The cached session is cleared first, so the wait below is for a new visitor login
            // rather than one left by an earlier test.
            PassportDataMgr.Instance.CleanCache();
            Singleton<UserInformationDataMgr>.Instance.VisitorLogin();
            Assert.True(EngineHost.RunUntil(() => PassportDataMgr.Instance.Cached, 900), "no visitor session");
            EngineHost.RunFrames(60);
        }

        static void Write(string path, string text)
        {
            // Tests write into folders that may not exist yet, such as a new version folder on the
            // server.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        [Fact]
        public void ShippedBundlesAreCopiedOnTheFirstRunAndAfterAnAppUpdateButNotOnALaterRunOfTheSameVersion()
        {
            TestEnv.SyncBundles();
            string version = PTUniInterface.GetAppVersion() + "." + PTUniInterface.GetBuildNumOrVersionCode();
            // Null when the key is absent, so the finally block deletes the key instead of writing
            // an empty version back.
            string saved = PlayerPrefs.HasKey("appVersion") ? PlayerPrefs.GetString("appVersion") : null;
            var items = RalviTor.HotUpdate.PTResConfig.Create(File.ReadAllText(Shipped + "resconfig.xml")).items;
            // Without items the per-item loops below would check nothing.
            Assert.NotEmpty(items);
            try
            {
                // First run: nothing copied yet, no flag (the version is as Loading saves it).
                PlayerPrefs.SetString("appVersion", version);
                // With the flag gone and the files deleted, the sync sees a first run.
                PlayerPrefs.DeleteKey("kpthasresupdated");
                foreach (var item in items)
                    File.Delete(Bundles + item.Name);
                Sync();
                foreach (var item in items)
                    Assert.Equal(File.ReadAllBytes(Shipped + item.Name), File.ReadAllBytes(Bundles + item.Name));
                // The flag is set once the copy is done.
                Assert.Equal(1, PlayerPrefs.GetInt("kpthasresupdated", 0));

                // A later run of the same version keeps what is in the persistent folder.
                File.WriteAllText(Bundles + "modou_Lua.zip", "changed");
                bool called = false;
                // No frames run before the check below: when nothing needs copying the callback
                // fires at once.
                PTResourceManager.Instance.SyncResToPersistentPath(() => called = true);
                Assert.True(called);
                Assert.Equal("changed", File.ReadAllText(Bundles + "modou_Lua.zip"));

                // After an app update the shipped bundles are copied again.
                PlayerPrefs.SetString("appVersion", "0.9.0.1");
                // The saved version no longer matches the running one, so this counts as an app
                // update.
                Sync();
                Assert.Equal(File.ReadAllBytes(Shipped + "modou_Lua.zip"), File.ReadAllBytes(Bundles + "modou_Lua.zip"));
            }
            finally
            {
                if (saved == null) PlayerPrefs.DeleteKey("appVersion"); else PlayerPrefs.SetString("appVersion", saved);
                // The flag and the file are put back so later tests start from a synced folder.
                PlayerPrefs.SetInt("kpthasresupdated", 1);
                File.Copy(Shipped + "modou_Lua.zip", Bundles + "modou_Lua.zip", true);
            }
        }

        [Fact]
        public void TheHotUpdateFetchesOnlyTheChangedItemsOfTheServersResconfigAndSavesIt()
        {
            App.Start();
            // The server's files for this app version (ResVersion: the version without dots).
            string version = PTUniInterface.GetAppVersion().Replace(".", "");
            // remote is the server's per-version folder; local is the matching folder on the
            // device.
            string hotupdate = ServerRes + "/hotupdate", remote = hotupdate + "/version_" + version + "/brararix/";
            string local = Bundles + "brararix/";
            // The finally block deletes this version folder outright, so it must not hold files
            // the test did not write.
            Assert.False(Directory.Exists(hotupdate + "/version_" + version), "the server already has hot-update files");
            GameObject go = null;
            try
            {
                // The server's res_version is one above the local one (a version of 100 gives
                // 101): hot_a's hash differs from the device's, hot_b's matches.
                Write(remote + "resconfig.xml", "<config res_version=\"" + (int.Parse(version) + 1) + "\">"
                    + "<item name=\"hot_a\" path=\"hot_a\" hash=\"a2\" size=\"5\" /><item name=\"hot_b\" path=\"hot_b\" hash=\"b1\" size=\"8\" /></config>");
                Write(remote + "hot_a", "new a");
                Write(remote + "hot_b", "server b");
                // The device already has hot_b (same hash) and an older hot_a.
                Write(local + "resconfig.xml", "<config res_version=\"" + version + "\">"
                    + "<item name=\"hot_a\" path=\"hot_a\" hash=\"a1\" size=\"5\" /><item name=\"hot_b\" path=\"hot_b\" hash=\"b1\" size=\"7\" /></config>");
                Write(local + "hot_a", "old a");
                // Local and server contents differ for both items, so the file text shows which
                // items were fetched.
                Write(local + "hot_b", "local b");

                go = new GameObject("UIPanel");
                // The object stays inactive while its components are added and set up, so Awake
                // and OnEnable run only once the package and component names are set.
                go.SetActive(false);
                UIPanel panel = go.AddComponent<UIPanel>();
                panel.packageName = "Common";
                panel.componentName = "LoadingPanel";
                var handler = go.AddComponent<RecordingHotUpdateHandler>();
                go.SetActive(true);
                // Up to 900 frames for the check, download and save to finish.
                Assert.True(EngineHost.RunUntil(() => handler.Finished, 900), "hot update did not finish");

                Assert.Equal("new a", File.ReadAllText(local + "hot_a"));
                // hot_b is kept although its size differs (8 against 7): only the hash decides a
                // fetch.
                Assert.Equal("local b", File.ReadAllText(local + "hot_b"));
                // Spaces are dropped from both sides so that differences in how the XML is written
                // out do not count.
                Assert.Equal(File.ReadAllText(remote + "resconfig.xml").Replace(" ", ""), XmlText(local + "resconfig.xml").Replace(" ", ""));
                // The download's temporary folder is gone once the update ends.
                Assert.False(Directory.Exists(Application.persistentDataPath + "/ralvitor_datas_temp"));
                // The panel showed the download's progress.
                Assert.Matches("^(资源下载中|Downloading)\\.\\.\\.\\d+%$", panel.ui.GetChild("text").text);
            }
            finally
            {
                if (go != null)
                    UnityEngine.Object.Destroy(go);
                if (Directory.Exists(hotupdate + "/version_" + version))
                    Directory.Delete(hotupdate + "/version_" + version, true);
                // The shared hotupdate folder is removed only when empty, so other versions' files
                // stay.
                if (Directory.Exists(hotupdate) && Directory.GetFileSystemEntries(hotupdate).Length == 0)
                    Directory.Delete(hotupdate);
                if (Directory.Exists(local))
                    Directory.Delete(local, true);
            }
        }

        static string XmlText(string path)
        {
            var doc = new XmlDocument();
            doc.Load(path);
            // The root element's markup only, without any XML declaration the saved file may have.
            return doc.DocumentElement.OuterXml;
        }

        [Fact]
        public void ABookDownloadFetchesEveryItemThenOnlyTheChangedOnesAndDeletingTheBookRemovesIt()
        {
            GuestSession();
            var manager = SingletonComponent<BookDownloadManager>.Instance;
            BookSD book = Singleton<HssdManager>.Instance.getBookSDByBookId(2);
            // The device folder is named by the book's bundle name, the server folder by its id.
            string dir = Bundles + "books/" + book.BundleName + "/", server = ServerRes + "/books/2/";
            // Starts from nothing, so every item has to be fetched.
            manager.DeleteBook(2);
            Assert.False(manager.IsBookDownloaded(2));
            BookDownloader downloader = manager.getDownLoader(2);
            var items = RalviTor.HotUpdate.PTResConfig.Create(File.ReadAllText(server + "resconfig.xml")).items;

            Download(downloader, 7002);
            foreach (var item in items)
                Assert.Equal(File.ReadAllBytes(server + item.Name), File.ReadAllBytes(dir + item.Name));
            // The download subfolder is left empty once the files are in place.
            Assert.Empty(Directory.GetFileSystemEntries(dir + "download"));
            Assert.True(manager.IsBookDownloaded(2));
            string saved = File.ReadAllText(ResPathsDefine.BooksInfoFile);
            // Each page id is looked for as text anywhere in the saved book info.
            foreach (int page in book.ArPages)
                Assert.Contains(page.ToString(), saved);
            // The book's Lua zip is unpacked into the Lua folder, under the search path DoLua uses.
            Assert.True(File.Exists(Application.persistentDataPath + "/Lua/Books/B2/B2_Lua/Init.lua"));

            // Only the item whose hash changed is fetched again.
            File.WriteAllText(dir + "resconfig.xml", File.ReadAllText(dir + "resconfig.xml").Replace(Item(items, "b2_p1").Hash, "stale"));
            File.WriteAllText(dir + "b2_p1", "old");
            File.WriteAllText(dir + "b2_p2", "kept");
            bool? checkedOk = null;
            downloader.CheckDownload(ok => checkedOk = ok);
            Assert.True(EngineHost.RunUntil(() => checkedOk != null, 600));
            Assert.True(checkedOk.Value);
            // The size to fetch is b2_p1's alone.
            Assert.Equal(Item(items, "b2_p1").Size, downloader.AssetSize);
            Download(downloader, 7002);
            Assert.Equal(File.ReadAllBytes(server + "b2_p1"), File.ReadAllBytes(dir + "b2_p1"));
            Assert.Equal("kept", File.ReadAllText(dir + "b2_p2"));

            manager.DeleteBook(2);
            // Deleting removes every file in the book's folder and clears both the book and page
            // marks.
            Assert.Empty(Directory.GetFiles(dir));
            Assert.False(manager.IsBookDownloaded(2));
            foreach (int page in book.ArPages)
                Assert.False(manager.IsPageDownloaded(page));
        }

        static RalviTor.HotUpdate.ResItem Item(System.Collections.Generic.List<RalviTor.HotUpdate.ResItem> items, string name)
        {
            // Null when no item has that name.
            return items.Find(i => i.Name == name);
        }

        static void Download(BookDownloader downloader, int expected)
        {
            int raised = 0;
            // raised holds the event id; both listeners ignore events from any other downloader.
            Action<object> done = o => { if (o == downloader) raised = 7002; };
            Action<object> failed = o => { if (o == downloader) raised = 7003; };
            GlobalEvent.Instance.AddListener(7002, done);
            GlobalEvent.Instance.AddListener(7003, failed);
            try
            {
                downloader.DownloadBookAsset();
                // The downloader reports downloading at once, before any frame runs.
                Assert.True(downloader.IsDownloading());
                Assert.True(EngineHost.RunUntil(() => raised != 0, 900), "no download event");
                Assert.Equal(expected, raised);
                Assert.False(downloader.IsDownloading());
            }
            finally
            {
                // Listeners are removed even when an assert fails, so they do not outlive the
                // test.
                GlobalEvent.Instance.RemoveListener(7002, done);
                GlobalEvent.Instance.RemoveListener(7003, failed);
            }
        }

        [Fact]
        public void ADownloadOfABookTheServerHasNoFilesForReportsTheFailureAndMarksNothing()
        {
            GuestSession();
            var manager = SingletonComponent<BookDownloadManager>.Instance;
            // A book made up here, with no files on the server, so its download has to fail.
            var book = new BookSD { BookId = 9, BundleName = "B9", ArPages = new System.Collections.Generic.List<int> { 909 } };
            // Created and registered by the manager; the finally block unregisters it and destroys
            // its game object.
            BookDownloader downloader = manager.CreatDownlorder(book);
            try
            {
                Download(downloader, 7003);
                Assert.False(manager.IsPageDownloaded(909));
                Assert.Empty(Directory.GetFiles(Bundles + "books/B9/"));
                // The failure is shown to the user as a network-error toast.
                Assert.Equal(LocalLanguage.NETWORK_ERROR, GRoot.inst.FindByPath("Toast.title").text);
            }
            finally
            {
                manager.RemoveDownloader(9);
                UnityEngine.Object.Destroy(downloader.gameObject);
                Directory.Delete(Bundles + "books/B9", true);
            }
        }

        [Fact]
        public void AStoryNotOwnedPlaysItsAuditionAndOnceBoughtItsFullMp3IsDownloadedAndPlayed()
        {
            App.Start();
            App.LogInNewUser();
            var iap = SingletonComponent<IAPNetWorkDispatcher>.Instance;
            var native = SingletonComponent<MusicNativePlayer>.Instance;
            var contents = SingletonComponent<IAPContentDownloader>.Instance;
            var player = Singleton<AlbumPlayer>.Instance;
            // The cached audition and the full story have separate paths; both are removed so each
            // must be downloaded.
            string audition = Utils.GetStoryAuditionCachePath(1, 101), full = contents.GetDownFilePath(1, 101);
            if (File.Exists(audition)) File.Delete(audition);
            if (File.Exists(full)) File.Delete(full);
            player.Reset();
            try
            {
                GoodsInfo story = Goods(iap, 101);
                Assert.False(story.user_goods);
                // A first try that fails keeps no clip, and the next tap downloads it again.
                string url = story.audition;
                // A missing file, so the first audition download fails.
                story.audition = TestEnv.Server + "/missing/goods_101_audition.mp3";
                player.PlayMusic(story);
                // The player leaves its download state with no clip kept.
                Assert.True(EngineHost.RunUntil(() => player.Progress >= 0 && player.Status == AlbumPlayer.PlayStatus.None, 600), "failed audition still downloading");
                Assert.False(File.Exists(audition));
                story.audition = url;
                player.PlayMusic(story);
                // With the real address the next play starts a new download.
                Assert.Equal(AlbumPlayer.PlayStatus.Download, player.Status);
                Assert.True(EngineHost.RunUntil(() => player.Progress >= 0 && native.IsPlaying, 600), "audition not played");
                Assert.Equal("stand-in media goods_101_audition.mp3", File.ReadAllText(audition));
                Assert.Equal(101, native.CurPlayMusicGoodsId);
                Assert.Equal(MusicNativePlayer.PlayStatus.Play, native.Status);
                Assert.False(File.Exists(full));

                // Creates an order and waits for its event; the server's test endpoint then marks
                // it paid.
                var order = (PayOrderMsgParser)App.Await(Event_Id.CreateProductOrder, () => iap.CreateProductOrder(101, PayChannel.AliPay));
                TestEnv.Post("/__test/pay", "order_id=" + order.Data.order_id);
                // The list is fetched again so the goods show as owned.
                story = Goods(iap, 101);
                Assert.True(story.user_goods);
                player.StopMusic();
                bool downloaded = false, failed = false;
                // The download is done when either event fires; failed tells them apart.
                Action<object> onDownloaded = o => downloaded = true, onFailed = o => failed = true;
                GlobalEvent.Instance.AddListener(Event_Id.IAPType_DownloadSuccess, onDownloaded);
                GlobalEvent.Instance.AddListener(Event_Id.IAPType_DownloadFailed, onFailed);
                try
                {
                    player.PlayMusic(story);
                    Assert.Equal(AlbumPlayer.PlayStatus.Download, player.Status);
                    Assert.True(EngineHost.RunUntil(() => player.Progress >= -1 && (downloaded || failed), 600), "story not downloaded");
                }
                finally
                {
                    GlobalEvent.Instance.RemoveListener(Event_Id.IAPType_DownloadSuccess, onDownloaded);
                    GlobalEvent.Instance.RemoveListener(Event_Id.IAPType_DownloadFailed, onFailed);
                }
                Assert.False(failed);
                Assert.True(contents.IsDownloaded(1, 101));
                Assert.Equal("stand-in full story goods_101", File.ReadAllText(full));
                // The download ends with the story waiting (AlbumPlayer's status leaves Download once the
                // file is out of the pools, before it would start it); the next tap plays the file.
                EngineHost.RunFrames(2);
                // After the download the story is not started by itself.
                Assert.False(native.IsPlaying);
                player.PlayMusic(story);
                // The file now on the device plays at once, with no frames run.
                Assert.True(native.IsPlaying);
                Assert.Equal(AlbumPlayer.PlayStatus.Play, player.Status);
            }
            finally
            {
                // Stopped and reset even on failure, so no audio carries over into later tests.
                native.StopMusic();
                player.Reset();
            }
        }

        static GoodsInfo Goods(IAPNetWorkDispatcher iap, int id)
        {
            // Asks for the goods list and waits for its answer event; Find gives null if the id is
            // not listed.
            var list = (GoodsListMsgParser)App.Await(Event_Id.GetProductsInfo, () => iap.GetGoodsListReq(1, true));
            return list.GoodsDataList.Find(g => g.id == id);
        }
    }
}

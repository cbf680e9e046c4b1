/*
 * Three xUnit checks on app state across calls. The first marks a page downloaded and then checks
 * two files: the notification save file still exists, and the page id is in the books info file.
 * The second parses a product list and checks that its title and music title come back out of
 * ToJson. The third checks that a request sent while HttpManager is disabled gets no answer, even
 * after a later request has been answered.
 */
using System.IO;
using Mirenor.TalnoDex;
using Mirenor.TalnoDex.Http;
using UnityEngine;
using Xunit;

namespace Mirenor.Tests
{
    public class StateTests
    {
        [Fact]
        public void MarkingAPageDownloadedKeepsTheMessagesReadState()
        {
            TestEnv.SyncBundles();
            Singleton<HssdManager>.Instance.Load();
            Singleton<NotificationManager>.Instance.Save();
            SingletonComponent<BookDownloadManager>.Instance.SetPageDownloaded(987654);
            Assert.True(File.Exists(ResPathsDefine.NotificationSaveFile));
            Assert.Contains("987654", File.ReadAllText(ResPathsDefine.BooksInfoFile));
        }

        [Fact]
        public void AParsedStoryProductIsWrittenToJsonWithItsData()
        {
            var products = Mirenor.TalnoDex.IAP.ProductsInfoParser.Parse(LitJson.JsonMapper.ToObject(
                "{\"data\":[{\"good_id\":7,\"price\":\"1.5\",\"buy_count\":2,\"title\":\"Story\",\"music_v2s\":[{\"good_id\":7,\"music_id\":3,\"music_title\":\"Track\"}],\"user_goods_v2\":[]}]}"));
            LitJson.JsonData json = LitJson.JsonMapper.ToObject(products.ToJson());
            Assert.Equal("Story", (string)json["Products"][0]["Title"]);
            Assert.Equal("Track", (string)json["Products"][0]["Musics"][0]["Title"]);
        }

        [Fact]
        public void ARequestSentWhileTheLoginPanelIsOpenIsDropped()
        {
            TestEnv.SyncBundles();
            var http = SingletonComponent<HttpManager>.Instance;
            HttpResponse answer = null, later = null;
            // Enable is off only around the first send, so only that request should be dropped.
            // The second request is sent after re-enabling and shows the transport works.
            http.Enable = false;
            new HttpRequest(TestEnv.Server + "/res/books/1/resconfig.xml", new HttpResponse(this, r => answer = r, HttpDataType.Bytes)).SendRequest();
            http.Enable = true;
            new HttpRequest(TestEnv.Server + "/res/books/1/resconfig.xml", new HttpResponse(this, r => later = r, HttpDataType.Bytes)).SendRequest();
            Assert.True(TestEnv.RunUntilInTime(() => later != null, 10));
            // RunUntilInTime waits in wall-clock seconds. The extra 30 frames after it give a late
            // answer to the first request time to arrive before answer is checked.
            EngineHost.RunFrames(30);
            Assert.Null(answer);
        }
    }
}

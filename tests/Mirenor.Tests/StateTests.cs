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
        public void ARequestSentWhileTheLoginPanelIsOpenIsAnsweredOnceItCloses()
        {
            TestEnv.SyncBundles();
            var http = SingletonComponent<HttpManager>.Instance;
            HttpResponse answer = null;
            http.Enable = false;
            new HttpRequest(TestEnv.Server + "/res/books/1/resconfig.xml", new HttpResponse(this, r => answer = r, HttpDataType.Bytes)).SendRequest();
            EngineHost.RunFrames(30);
            Assert.Null(answer);
            http.Enable = true;
            Assert.True(EngineHost.RunUntil(() => answer != null, 600));
            Assert.True(string.IsNullOrEmpty(answer.ErrorMsg), answer.ErrorMsg);
            Assert.NotEmpty(answer.BytesData);
        }
    }
}

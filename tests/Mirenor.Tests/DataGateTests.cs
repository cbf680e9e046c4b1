using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DranoTec;
using FairyGUI;
using Mirenor.TalnoDex;
using Mirenor.TalnoDex.Hssd;
using UnityEngine;
using Xunit;

namespace Mirenor.Tests
{
    /// <summary>
    /// The shipped data the AR jobs rest on (the HSSD's QR gate, trial pages, download lists and
    /// entry ids, the books' bundles), walked from the app's start through the host's input lines.
    /// No book is activated: every test begins behind the gate.
    /// </summary>
    public class DataGateTests
    {
        readonly List<string> errors = new List<string>();

        static string Do(string line)
        {
            string output = MirenorHost.Player.Do(line);
            Assert.DoesNotContain("[host] refused", output);
            return output;
        }

        static HssdManager Hssd { get { return Singleton<HssdManager>.Instance; } }

        // A start of the app (intro and AR tip seen).
        void Launch()
        {
            Assert.NotNull(TestEnv.Server);
            PlayerPrefs.SetInt("kintropageshowed", 1);
            PlayerPrefs.SetInt("show_ar_tip", 1);
            // The AR targets ask for VuforiaARHandler as they are destroyed: they go while it is there.
            foreach (TrackableEventHandler target in UnityEngine.Object.FindObjectsOfType<TrackableEventHandler>())
                UnityEngine.Object.DestroyImmediate(target.gameObject);
            EngineHost.Reset();
            Application.logMessageReceived += (text, stack, type) => { if (type == LogType.Error) errors.Add(text); };
            MirenorHost.Player.Start();
        }

        // The book centred on the main page's shelf (cells 504 wide), whose AR the AR button opens.
        static void Centre(int bookId)
        {
            Do("scroll book_list " + Math.Max(0, 504 * (bookId - 1) - 288));
            Assert.Equal(bookId, Singleton<BookManager>.Instance.CurBookID);
        }

        // A page scanned as the user does: a trial page not on the device downloads when found, then
        // loads when found again. The page's model, or null.
        static Transform Scan(ARPageSD page)
        {
            Do("track " + page.ArTaget);
            Do("track " + page.ArTaget);
            Transform model = GameObject.Find(page.ArTaget).transform.Find(page.Prefab);
            return model != null && model.gameObject.activeSelf ? model : null;
        }

        [Fact]
        public void EveryPublishedBookRefusesItsOtherPagesUnactivatedAndLoadsATrialPage()
        {
            Launch();
            foreach (BookSD book in Hssd.Data.Books.Values.Where(b => b.IsPublished))
            {
                Assert.False(QRCodeData.BookIsBindQRCode(book.BookId));
                List<ARPageSD> pages = book.ArPages.Select(id => Hssd.Data.Arpages[id]).ToList();
                Assert.Contains(pages, p => !p.TrialPage);
                Centre(book.BookId);
                Do("click MainPage.button_ar");
                foreach (ARPageSD page in pages.Where(p => !p.TrialPage))
                {
                    Do("track " + page.ArTaget);
                    Assert.Equal(LocalLanguage.ActiveBookTitle, GRoot.inst.FindByPath("TipsPanel.title").text);
                    Assert.False(ARPage.IsDownLoading());
                    Assert.Equal(0, GameObject.Find(page.ArTaget).transform.childCount);
                    Do("click TipsPanel.cancel_btn");
                }
                Assert.NotNull(Scan(pages.First(p => p.TrialPage)));
                Do("click ARPage.button_back");
            }
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void ARolePreviewedAndAPageScannedEachDownloadTheirOwnBundles()
        {
            Launch();
            Assert.Empty(Hssd.Data.Roles.Keys.Intersect(Hssd.Data.Arpages.Keys));
            RoleSD role = Hssd.getRoleSDByRoleId(101);
            SingletonComponent<BookDownloadManager>.Instance.DeleteBook(1);
            Centre(1);
            Do("click book1");
            Do("click OwnedBook.content.card_detail.card_list.card_cell.loader");
            Do("click CardsPanel.card_list.1.card_image");
            Assert.True(EngineHost.RunUntil(() => GameObject.Find(role.Prefab) != null, 600), "role not shown");
            Do("click ArCameraPage.button_back");
            Do("click CardsPanel.top.button_back");
            Do("click OwnedBook.content.book_detail.button_openAR");
            Assert.NotNull(Scan(Hssd.Data.Arpages[1]));
            Assert.DoesNotContain(errors, e => e.Contains("AssetBundle not found"));

            // Deleting the book takes its roles' downloads with it, so a preview fetches the role again.
            SingletonComponent<BookDownloadManager>.Instance.DeleteBook(1);
            Assert.False(SingletonComponent<BookDownloadManager>.Instance.IsPageDownloaded(role.EntryId));
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void ATrialPagesDownloadBringsItsBooksLuaThatTheLoadedPageRuns()
        {
            Launch();
            SingletonComponent<BookDownloadManager>.Instance.DeleteBook(1);
            string lua = LuaMain.LuaRoot + "/Books/B1";
            if (Directory.Exists(lua))
                Directory.Delete(lua, true);
            Centre(1);
            Do("click MainPage.button_ar");
            Assert.NotNull(Scan(Hssd.Data.Arpages[1]));
            Assert.False(SingletonComponent<BookDownloadManager>.Instance.IsBookDownloaded(1));
            Assert.Equal(lua + "/B1_Lua/Init.lua", LuaMain.getInstance().luaState.FindFile("Init.lua"));
            Assert.DoesNotContain(errors, e => e.Contains("Init.lua"));
            Assert.Empty(EngineHost.Exceptions);
        }
    }
}

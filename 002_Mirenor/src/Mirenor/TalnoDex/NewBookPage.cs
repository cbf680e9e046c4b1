/*
 * Introduction page for BookManager's current book, opened by MainPage for books whose status is
 * New. OnShow builds the content on each show: a localized title, intro slides, and buttons for
 * the story album, an external buy link and QR activation. Leaving by back or by activation
 * removes this page from PageMgr and stops the album music.
 */
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.I18n;
using Mirenor.Passport;
using Mirenor;

namespace Mirenor.TalnoDex
{
    /// <summary>
    /// 新书介绍页面
    /// </summary>
    public class NewBookPage : BasePage
    {
        private GComponent _topCom;
        public NewBookPage() { }

        protected override void OnShow()
        {
            _topCom = _rootCom.GetChild("top").asCom;

            _rootCom.GetChild("musics_btn").onClick.Set(delegate {
                Debug.Log("NewBookPage--->");
                Hide();
                StoryAlbumUIPanel panel = PageMgr.Instance.ShowPage<StoryAlbumUIPanel>("StoryAlbum", "StoryAlbumUIPanel");
                // The album panel is told which book to show right after it opens.
                panel.SetBookId(Singleton<BookManager>.Instance.CurBookID);
            });

            _topCom.GetChild("button_back").onClick.Set(() => BackBtnEvent());
            FairyGUIUtils.UpdateTopLabel(_topCom, I18nMgr.Localized(Singleton<BookManager>.Instance.CurBookSd.Name));
            GObject book = FairyGUIUtils.CreateObject("BookSlides", I18nMgr.Localized(Singleton<BookManager>.Instance.CurBookSd.IntroPageURL), _rootCom, 1);
            book.name = "book_slide";
            // The slides fill the page and follow its size through the size relation.
            book.SetSize(_rootCom.width, _rootCom.height);
            book.AddRelation(_rootCom, RelationType.Size);
            _rootCom.GetChild("button_buy").asButton.onClick.Set(() =>
            {
                // An empty buy link only logs a warning.
                if (!string.IsNullOrEmpty(Singleton<BookManager>.Instance.CurBookSd.BuyBookUrl))
                {
                    UnityCallMobel.HyperlinkWithUrl(Singleton<BookManager>.Instance.CurBookSd.BuyBookUrl);
                }
                else
                {
                    Debug.LogWarning(">>>>> 没有配置书籍购买链接，见hssd book配置项：书籍购买链接");
                }
            });
            _rootCom.GetChild("button_activate").asButton.onClick.Add(() =>
            {
                Singleton<AlbumPlayer>.Instance.StopMusic();
                // The page is removed before the scanner opens; the scanner's close callback runs
                // BackBtnEvent to return to MainPage.
                PageMgr.Instance.RemovePage(this);
                QRCodeScanner panel = PageMgr.Instance.ShowPage<QRCodeScanner>("QRCode", "QRCodeScanner");
                panel.CurBookId = Singleton<BookManager>.Instance.CurBookID;
                panel.ClosePanelCallback = BackBtnEvent;
            });

            Utils.RegisterBackKeyListener(this, BackBtnEvent);
        }

        protected override void OnHide()
        {
            Utils.UnRegisterBackKeyListener(this);
        }

        private void BackBtnEvent()
        {
            PageMgr.Instance.RemovePage(this);
            Singleton<AlbumPlayer>.Instance.StopMusic();
            // Reuses a MainPage that PageMgr already holds; otherwise loads it from the TalnoDex
            // package.
            if (PageMgr.Instance.GetPage<MainPage>() != null)
            {
                PageMgr.Instance.ShowPage<MainPage>();
            }
            else
            {
                PageMgr.Instance.ShowPage<MainPage>("TalnoDex", "MainPage");
            }
        }
    }
}

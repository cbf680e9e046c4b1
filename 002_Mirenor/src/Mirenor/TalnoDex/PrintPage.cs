/*
 * Print page with a download button, which logs an analytics event and opens a fixed color-card
 * address through UnityCallMobel, and a close button. Close and the back key, registered from
 * OnShow to OnHide, both remove the page and show MainPage.
 */
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.Passport;
using Mirenor;
namespace Mirenor.TalnoDex
{
    public class PrintPage : BasePage
    {
        private const string downloadCardUrl = "http://www.books.example/chart/ttsj";
        public PrintPage()
        {

        }

        public override void Init()
        {
            _rootCom.GetChild("button_download").onClick.Add(OnClickDownloadColorCard);
            _rootCom.GetChild("button_close").onClick.Add(OnBack);
        }

        private void OnClickDownloadColorCard()
        {
            Singleton<DataCollectHandler>.Instance.Event("click_printpage");
            Debug.Log("load url: " + downloadCardUrl);
            UnityCallMobel.HyperlinkWithUrl(downloadCardUrl);
        }

        private void OnBack()
        {
            // Removes this page from PageMgr rather than hiding it, then shows MainPage.
            PageMgr.Instance.RemovePage(this);
            PageMgr.Instance.ShowPage<MainPage>();
        }

        protected override void OnShow()
        {
            Utils.RegisterBackKeyListener(this, OnBack);
        }

        protected override void OnHide()
        {
            Utils.UnRegisterBackKeyListener(this);
        }
    }
}

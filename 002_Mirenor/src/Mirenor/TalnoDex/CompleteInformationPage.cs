/*
 * Page that asks the user to complete their profile before the main page opens; once the profile
 * is complete, the gift notice is offered.
 */
using FairyGUI;

namespace Mirenor.TalnoDex
{
    public class CompleteInformationPage : BasePage
    {
        public CompleteInformationPage()
        {
        }

        /// <summary>
        /// If the profile is incomplete, this page opens from the Login package; otherwise the
        /// screen fades to MainPage and a gift check starts.
        /// </summary>
        public static void OpenWnd()
        {
            if (!Singleton<UserInformationDataMgr>.Instance.IsCompleted)
            {
                PageMgr.Instance.ShowPage<CompleteInformationPage>("Login", "CompleteInformationPage");
            }
            else
            {
                PageMgr.Instance.FadeSwitch(null);
                PageMgr.Instance.ShowPage<MainPage>("TalnoDex", "MainPage");
                GiftNoticeWnd.OpenWnd();
            }
        }

        public static void CloseWnd()
        {
            // Removing the page disposes it and drops it from PageMgr, so the next OpenWnd builds
            // a fresh one.
            PageMgr.Instance.RemovePage<CompleteInformationPage>();
            GiftNoticeWnd.OpenWnd();
        }

        public override void Init()
        {
            base.Init();
            _rootCom.GetChild("finishBtn").asButton.onClick.Add(FinishBtnClicked);
        }

        public void Close()
        {
            CloseWnd();
        }

        public void FinishBtnClicked(EventContext context)
        {
            // Only a successful FinishInformation closes the page; on failure the page stays open
            // for another try.
            Singleton<UserInformationDataMgr>.Instance.FinishInformation(success =>
            {
                if (success)
                {
                    CloseWnd();
                }
            });
        }

    }
}

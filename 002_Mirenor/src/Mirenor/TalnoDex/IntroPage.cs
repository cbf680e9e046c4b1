/*
 * An intro pager that marks itself as seen in PlayerPrefs, which IsIntroPageShowed reads back.
 * Closing it returns to MainPage.
 */
using FairyGUI;
using System.Collections;
using UnityEngine;


namespace Mirenor.TalnoDex
{
    public class IntroPage : BasePage
    {
        const string kintropageshowed = "kintropageshowed";

        private GObject dotPage;

        public static bool IsIntroPageShowed()
        {
            return PlayerPrefs.GetInt(kintropageshowed, 0) == 1;
        }

        public static void SetIntroPageShowed()
        {
            PlayerPrefs.SetInt(kintropageshowed, 1);
        }

        public override void Init()
        {
            dotPage = _rootCom.GetChild("p");
            dotPage.xy = _rootCom.GetChild("p1").xy;
            _rootCom.GetChild("btn_close").onClick.Add(OnClose);

            // Each page is stretched to the list width, so one scroll page equals one intro page.
            var list = _rootCom.GetChild("list_pages").asCom;
            foreach (var item in list.GetChildren())
            {
                item.width = list.width;
            }
            list.scrollPane.onScrollEnd.Add(() =>
            {
                Debug.Log("list.scrollPane.currentPageX = " + list.scrollPane.currentPageX);
                // Moves the dot to the marker for the current page; page 0 uses "p1" and page 2
                // uses "p3".
                dotPage.xy = _rootCom.GetChild("p" + (list.scrollPane.currentPageX + 1)).xy;
            });
        }

        protected override void OnShow()
        {
            StartCoroutine(WaitSetPlayerPrefs());
        }

        /// <summary>
        /// The flag is written only after the page has been shown for one second, and only if the
        /// coroutine is still running then.
        /// </summary>
        IEnumerator WaitSetPlayerPrefs()
        {
            yield return new WaitForSeconds(1f);
            SetIntroPageShowed();
        }

        void OnClose()
        {
            PageMgr.Instance.RemovePage(this);
            PageMgr.Instance.ShowPage<MainPage>("TalnoDex", "MainPage");
        }
    }
}

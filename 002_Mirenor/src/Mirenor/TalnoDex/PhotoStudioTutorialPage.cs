/*
 * Shows the AR or the creation tutorial overlay on a page. Callers pick the type with
 * SetARTutorial or SetCreationTutorial before Show, and OnShow then fills the title and per-page
 * texts for that type. The AR type opens the overlay once by itself, based on a PlayerPrefs key,
 * and keeps a help button. The creation type hides that button and opens the overlay when event
 * 500011 arrives. ShowTutorial builds the overlay, OnScrollEnd keeps the text and dot marker in
 * step with the scroll page, and OnBack disposes the overlay.
 */
using DG.Tweening;
using FairyGUI;
using UnityEngine;
using Mirenor.TalnoDex.FairyGUIEx;
using DranoTec;

namespace Mirenor.TalnoDex
{
    public class PhotoStudioTutorialPage : BasePage
    {
        private enum TutorialType
        {
            AR,
            Creation
        }

        /// <summary>
        /// AR is the enum's first value, so a page whose setters never ran acts as an AR tutorial.
        /// </summary>
        private TutorialType tutorialType;

        private ScrollPane scrollPane;
        private GObject scrollDot;
        private GObject[] scrollDotList;
        private GTextField detailText;

        /// <summary>
        /// 标题
        /// </summary>
        private string title;
        /// <summary>
        /// 详情
        /// </summary>
        private string[] detailContents;

        /// <summary>
        /// The overlay currently open; OnBack disposes it and clears HaveTutorial.
        /// </summary>
        private GObject Obj;

        public void SetARTutorial()
        {
            tutorialType = TutorialType.AR;
        }

        public void SetCreationTutorial()
        {
            tutorialType = TutorialType.Creation;
        }

        protected override void OnShow()
        {
            GButton helpBtn = _rootCom.GetChild("button_help").asButton;
            helpBtn.onClick.Set(() =>
            {
                if (tutorialType == TutorialType.AR)
                {
                    // The page counts match the detailContents lengths set below: 4 for AR, 3 for
                    // creation.
                    ShowTutorial("tutorial_ar", 4);
                }
                else
                {
                    ShowTutorial("tutorial_creation", 3);
                }
            });

            //AR教程
            if (tutorialType == TutorialType.AR)
            {
                title = LocalLanguage.PhotoStudioTutorialTitle_AR;
                detailContents = new string[4];
                detailContents[0] = LocalLanguage.PhotoStudioTutorialContent1_AR;
                detailContents[1] = LocalLanguage.PhotoStudioTutorialContent2_AR;
                detailContents[2] = LocalLanguage.PhotoStudioTutorialContent3_AR;
                detailContents[3] = LocalLanguage.PhotoStudioTutorialContent4_AR;

                // The key is written before the overlay opens, so the AR overlay auto-opens only
                // while the key is absent.
                if (!PlayerPrefs.HasKey("show_photostudio_tutorial_ar"))
                {
                    PlayerPrefs.SetInt("show_photostudio_tutorial_ar", 1);
                    ShowTutorial("tutorial_ar", 4);
                }
            }
            else if (tutorialType == TutorialType.Creation)
            {
                title = LocalLanguage.PhotoStudioTutorialTitle_Creation;
                detailContents = new string[3];
                detailContents[0] = LocalLanguage.PhotoStudioTutorialContent1_Creation;
                detailContents[1] = LocalLanguage.PhotoStudioTutorialContent2_Creation;
                detailContents[2] = LocalLanguage.PhotoStudioTutorialContent3_Creation;
                helpBtn.visible = false;

                // Added on each creation show and removed again in OnHide.
                GlobalEvent.Instance.AddListener(500011,OnGUIShowTutorial, EPriority.Low);
            }
        }

        protected override void OnHide()
        {
            Utils.UnRegisterBackKeyListener(this);

            if(tutorialType == TutorialType.Creation)
            {
                GlobalEvent.Instance.RemoveListener(500011, OnGUIShowTutorial);
            }
        }

        /// <summary>
        /// True from ShowTutorial until OnBack.
        /// </summary>
        public bool HaveTutorial
        {
            get;
            private set;
        }

        /// <summary>
        /// Disposes the overlay, then sends event 500001 with false (ShowTutorial sent true) and
        /// restarts Vuforia recognition.
        /// </summary>
        public void OnBack()
        {
            if (Obj != null)
            {
                Obj.Dispose();
            }
            Obj = null;
            HaveTutorial = false;

            GlobalEvent.Instance.Dispatch(500001, false);
            SingletonComponent<VuforiaARHandler>.Instance.ReStartVuforiaDiscern();
        }

        /// <summary>
        /// Creates the named overlay from the ARPhotoStudioTutorial package, sized to this page and
        /// following its size. It caches the scroll pane, the dot0 marker and dot1 to dotN, then
        /// syncs to the current page.
        /// </summary>
        private void ShowTutorial(string resName, int pageCount)
        {
            Obj = FairyGUIUtils.CreateObject("ARPhotoStudioTutorial", resName, _rootCom);

            GComponent Objcom = Obj.asCom;
            Objcom.SetSize(_rootCom.size.x, _rootCom.size.y);
            Objcom.AddRelation(_rootCom, RelationType.Size);

            scrollPane = Objcom.GetChild("scroll").asList.scrollPane;
            scrollPane.onScrollEnd.Set(OnScrollEnd);
            scrollDot = Objcom.GetChild("dot0");
            scrollDotList = new GObject[pageCount];
            for (int i = 1; i <= scrollDotList.Length; ++i)
            {
                scrollDotList[i - 1] = Objcom.GetChild("dot" + i);
            }
            Objcom.GetChild("title").asTextField.text = title;
            detailText = Objcom.GetChild("detailText").asTextField;
            Objcom.GetChild("button_close").onClick.Set(OnBack);
            // Shows the first page's text before any scroll happens.
            OnScrollEnd();
            HaveTutorial = true;
            GlobalEvent.Instance.Dispatch(500001, true);
        }

        private void OnScrollEnd()
        {
            Debug.Log(">>>>>> current tutorial page x: " + scrollPane.currentPageX);
            // currentPageX indexes both arrays, so it must stay below pageCount and the text
            // count; e.g. page 1 shows the second text and moves dot0 onto dot2.
            detailText.text = detailContents[scrollPane.currentPageX];
            scrollDot.xy = scrollDotList[scrollPane.currentPageX].xy;
        }

        private void OnGUIShowTutorial(object data)
        {
            if (tutorialType == TutorialType.AR)
            {
                ShowTutorial("tutorial_ar", 4);
            }
            else
            {
                ShowTutorial("tutorial_creation", 3);
            }
        }
    }
}

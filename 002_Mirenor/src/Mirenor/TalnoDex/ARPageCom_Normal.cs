/*
 * Default AR page component: provides a photo capture button at either the bottom or the right
 * edge, chosen through a controller, and makes it visible only while a model is recognised. On
 * first use it shows a tip panel and delays starting the story scene until the tip is dismissed.
 * The flag stored in PlayerPrefs keeps the tip from appearing again.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using FairyGUI;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.Hssd;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Mirenor.TalnoDex
{
    public class ARPageCom_Normal : PageComponent, IARScanListener
    {
        protected override KeyValuePair<string, string> PackageInfo
        {
            get
            {
                return new KeyValuePair<string, string>("ARShow", "arpage_normal");
            }
        }

        private Controller _controller;

        private GButton _btnCapture_bottom;

        private GButton _btnCapture_right;

        protected override void OnCreate()
        {
            _controller = _rootCom.GetController("controller");

            // Controller index 0 selects the bottom capture button layout and index 1 the right
            // one; OnARScanModel and SetPhotoBtnPosition rely on this mapping.
            _controller.selectedIndex = 0;

            _btnCapture_bottom = _rootCom.GetChild("button_capture_bottom").asButton;
            _btnCapture_bottom.onClick.Set(OnClickCapturePhoto);

            _btnCapture_right = _rootCom.GetChild("button_capture_right").asButton;
            _btnCapture_right.onClick.Set(OnClickCapturePhoto);

            // The key is written only when the tip is dismissed, so the tip appears on each entry
            // until the user presses its button.
            if (!PlayerPrefs.HasKey("show_ar_tip"))
            {
                GObject tipPanel = FairyGUIUtils.CreateObject("ARShow", "TipAR", _rootCom);
                tipPanel.size = _rootCom.size;
                tipPanel.position = Vector2.zero;
                tipPanel.AddRelation(_rootCom, RelationType.Size);
                tipPanel.asCom.GetChild("button").onClick.Set(() =>
                {
                    tipPanel.Dispose();
                    PlayerPrefs.SetInt("show_ar_tip", 1);
                    CoroutineHelper.Instance.StartCoroutine(WaitStartStoryScene());
                });
                // The AR camera is turned on while the tip is shown, even though the story scene
                // starts only after the tip is dismissed.
                VuforiaARHandler.Instance.ARCamera.SetActive(true);
            }
            else
            {
                CoroutineHelper.Instance.StartCoroutine(WaitStartStoryScene());
            }

            OnARScanModel(false);
        }

        IEnumerator WaitStartStoryScene()
        {
            // Waiting until the end of the frame delays the story scene start until the current
            // frame has finished.
            yield return new WaitForEndOfFrame();
            VuforiaARHandler.Instance.StartStoryScene();
        }

        protected override void OnDestroy()
        {
            
        }

        void OnClickCapturePhoto()
        {
            // The page is hidden during capture and shown again by the close callback.
            Page.Hide();          
            CapturePage.ShowPhotoCapture(() =>
            {
                this.Page.Show();
            });
        }

        public void OnARScanModel(bool scanned)
        {
            // Only the button of the selected layout changes; the other keeps whatever visibility
            // it had before.
            if (_controller.selectedIndex == 0)
                _btnCapture_bottom.visible = scanned;
            else
                _btnCapture_right.visible = scanned;
        }

        public void SetPhotoBtnPosition(UIPhotoBtnPosSD pos)
        {
            _controller.selectedIndex = pos == UIPhotoBtnPosSD.Down ? 0 : 1;
        }
    }
}

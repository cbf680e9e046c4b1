/*
 * Shows a captured photo or UV texture on a page. The static Show methods wait for the end of the
 * frame, open the page, pick the photo or UV component and store the callback to run on close.
 * Photo capture renders through a temporary copy of the AR camera, which is destroyed one frame
 * later. While the page is shown, the EventSystem is disabled and video recording is locked; both
 * are restored on hide. The displayed photo is sized to keep its aspect ratio, and orientation
 * changes re-run that fit.
 */
using System;
using System.Collections;
using DG.Tweening;
using FairyGUI;
using Mirenor.TalnoDex.FairyGUIEx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Mirenor.TalnoDex
{
    public class CapturePage : BasePage
    {
        protected CustomGLoader _photoLoader;        
        protected GObject _photoParent;
        protected Texture2D _screenShot;
        public Texture2D ScreenShot { get { return _screenShot; } }
        /// <summary>
        /// Width divided by height of the current screenshot; AdjustPhoto sizes the loader with it.
        /// </summary>
        protected float _photoRatio;
        private Action onClosePage;

        public static void ShowPhotoCapture(Action onCloseAction)
        {

            Debug.Log("CapturePage:ShowPhotoCapture");
            // The capture start state is announced before the coroutine, and Close announces its
            // end.
            GlobalEvent.Instance.Dispatch((int)GlobalEventID.RECORD_STATE_UPDATE, (int)RecordState.StartCapture);
            CoroutineHelper.Instance.StartCoroutine(WaitShowPhotoCapture(onCloseAction));          
        }

        static IEnumerator WaitShowPhotoCapture(Action onCloseAction)
        {          
            yield return new WaitForEndOfFrame();

            CapturePage page = PageMgr.Instance.ShowPage<CapturePage>("ARShow", "CapturePanel");
            page.SwitchComponent(PageComponentType.CapturePage_Photo);
            page.onClosePage = onCloseAction;          
            // A separate camera copies the AR main camera's settings, so the capture renders
            // through the copy rather than the live camera.
            GameObject newARCamObj = new GameObject("ARCameraCopy");
            Camera newARCam = newARCamObj.AddComponent<Camera>();
            newARCam.CopyFrom(VuforiaARHandler.Instance.ARMainCamera);
            (page.CurComponent as CapturePageCom_Photo).Capture(new Camera[]{
                newARCam
            });
            AudioManager.Instance.PlayDub("Audio_common", "capture_photo");            
            // The copy is kept for one more frame before it is destroyed.
            yield return 0;
            UnityEngine.GameObject.Destroy(newARCamObj);
        }

        public static void ShowUVCapture(Texture2D uvTex, Action onCloseAction)
        {
            CoroutineHelper.Instance.StartCoroutine(WaitShowUVCapture(uvTex, onCloseAction));
        }

        static IEnumerator WaitShowUVCapture(Texture2D uvTex, Action onCloseAction)
        {
            yield return new WaitForEndOfFrame();
            CapturePage page = PageMgr.Instance.ShowPage<CapturePage>("ARShow", "CapturePanel");
            page.SwitchComponent(PageComponentType.CapturePage_UV);
            page.onClosePage = onCloseAction;          
            (page.CurComponent as CapturePageCom_UV).SetUVTexture(uvTex);
        }
       
        public override void Init()
        {            
            _photoParent = _rootCom.GetChild("photo_loader");            
            _photoLoader = _photoParent.asCom.GetChild("texture_loader").asLoader as CustomGLoader;
            // Existing relations are replaced so the loader only stays centred in its parent on
            // both axes.
            _photoLoader.relations.ClearAll();
            _photoLoader.AddRelation(_photoParent, RelationType.Center_Center);
            _photoLoader.AddRelation(_photoParent, RelationType.Middle_Middle);
            _photoLoader.fill = FillType.ScaleFree;

            GlobalEvent.Instance.AddListener((int)GlobalEventID.VIDEO_RECORD_ROTATION, OnScreenOriChange, EPriority.Low); //横竖屏事件
        }

        protected override void OnShow()
        {
            GlobalEvent.Instance.Dispatch((int)GlobalEventID.VIDEO_RECORD_LOCK, true);           
            base.OnShow();
            // Scene input through the EventSystem is disabled while the page is shown and
            // re-enabled in OnHide.
            GameObject.Find("EventSystem").GetComponent<EventSystem>().enabled = false;
            Utils.RegisterBackKeyListener(this, Close);
        }

        protected override void OnHide()
        {
            base.OnHide();                    
		    GameObject.Find("EventSystem").GetComponent<EventSystem>().enabled = true;
            Utils.UnRegisterBackKeyListener(this);
            GlobalEvent.Instance.Dispatch((int)GlobalEventID.VIDEO_RECORD_LOCK, false);
        }

        protected override void OnDispose()
        {            
            GlobalEvent.Instance.RemoveListener((int)GlobalEventID.VIDEO_RECORD_ROTATION, OnScreenOriChange);
            _screenShot = null;
            if (_photoLoader.image != null && _photoLoader.image.texture != null)
            {
                // The reference count is forced to zero so the texture is released even if other
                // holders remain counted.
                _photoLoader.image.texture.refCount = 0;
                _photoLoader.image.texture.Dispose(true);
                _photoLoader.image.texture = null;
            }
        }

        public void ShowPhoto(Texture2D texture)
        {
            // The previous screenshot is destroyed before it is replaced, so repeated captures do
            // not accumulate textures.
            if (_screenShot != null)
                Texture2D.DestroyImmediate(_screenShot, true);
            _screenShot = texture;
            _photoRatio = (float)_screenShot.width / (float)_screenShot.height;
            // A 1920x1080 shot gives a ratio of about 1.78; with a parent height of 600 the parent
            // becomes about 1067 wide.
            _photoParent.width = _photoParent.height * _photoRatio;
            _photoLoader.SetTexture2D(_screenShot);
            AdjustPhoto();
            _rootCom.GetChild("flash").visible = true;
            _rootCom.GetTransition("trans_alpha").Play(() =>
            {
                _rootCom.GetChild("flash").visible = false;
            });
        }

        /// <summary>
        /// Fits the loader inside its parent at the photo's ratio, capped at 90% of the screen side
        /// divided by the UI scale factor.
        /// </summary>
        private void AdjustPhoto()
        {
            float parentRatio = _photoParent.width / _photoParent.height;
            Debug.LogFormat(">>>>parent size: {0}, ratio: {1}, photo ratio: {2}", _photoParent.size, parentRatio, _photoRatio);
            Debug.LogFormat(">>>>Content scale factor: " + UIContentScaler.scaleFactor);
            // Right after ShowPhoto the parent ratio equals the photo ratio, so the width branch
            // runs: a 1067x600 parent on a 1920-pixel-wide screen at scale 1 gives min(1067, 1728)
            // = 1067 wide and 600 high.
            if (parentRatio > _photoRatio)
            {
                _photoLoader.height = Mathf.Min(_photoParent.height, Screen.height * 0.9f / UIContentScaler.scaleFactor);
                _photoLoader.width = _photoLoader.height * _photoRatio;
            }
            else
            {
                _photoLoader.width = Mathf.Min(_photoParent.width, Screen.width * 0.9f / UIContentScaler.scaleFactor);
                _photoLoader.height = _photoLoader.width / _photoRatio;
            }
            Debug.LogFormat(">>>>loader size: {0}, ratio: {1}", _photoLoader.size, _photoLoader.width / _photoLoader.height);
        }

        private void OnScreenOriChange(object data)
        {
            AdjustPhoto();
        }

        public void Close()
        {
            GlobalEvent.Instance.Dispatch((int)GlobalEventID.RECORD_STATE_UPDATE, (int)RecordState.EndCapture);

            // Unlike ShowPhoto, Close destroys the screenshot with Destroy, which takes effect at
            // the end of the frame rather than immediately.
            if (_screenShot != null)
                UnityEngine.Object.Destroy(_screenShot);
            PageMgr.Instance.RemovePage(this);

            if (onClosePage != null)
            {
                // The callback is cleared after it runs so it fires only once.
                onClosePage();
                onClosePage = null;
            }
        }
    }
}

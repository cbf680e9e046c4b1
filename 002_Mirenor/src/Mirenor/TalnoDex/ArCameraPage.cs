/*
 * Runs the AR camera view for one role entry. setData supplies the role data and a texture. OnShow
 * opens the AR camera and starts a coroutine that makes sure the role's assets are downloaded.
 * ShowModel then loads the role prefab and keeps it in front of the gyro-driven camera. Download
 * progress and failure arrive through global events and drive a loading panel that hides the shot
 * button. Close frees the model, its asset bundle and the bound texture, while OnShot hides the
 * page for a photo and shows it again afterwards.
 */
using Gyro;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.Hssd;
using System.Collections;
using RalviTor.AssetBundles;
using DranoTec;
using UnityEngine;
using FairyGUI;

namespace Mirenor.TalnoDex
{
    public class ArCameraPage : BasePage
    {
        Controller _controller;
        GComponent _aboutCom;
        GComponent _btnBack,_arLoading;
        GComponent _btnCamera;
        GyroController gyc;
        /// <summary>
        /// Instance of the loaded prefab, a child of model; the texture controllers are looked up
        /// on it.
        /// </summary>
        GameObject modelReal;

        /// <summary>
        /// Empty parent that carries the position, the 180-degree turn and the scale. It stays null
        /// until a load succeeds, and OnShow uses it to tell a first show from a return.
        /// </summary>
        GameObject model;

        private RoleSD _sdData;
        private Texture _bindTexture;
        /// <summary>
        /// When true, the model keeps its default look: texture tag 0 and no UV change.
        /// </summary>
        private bool _useDefault;
        /// <summary>
        /// Set by OnDownloadFailed and reset at each StartDownload; the coroutine checks it after
        /// each wait loop and stops without showing the model.
        /// </summary>
        private bool downloadFailed = false;

        public ArCameraPage()
        {
        }

        public override void Init()
        {
            _btnBack = _rootCom.GetChild("button_back").asCom;
            _btnBack.onClick.Set(Close);

            _btnCamera = _rootCom.GetChild("button_camera").asCom;
            _btnCamera.onClick.Set(OnShot);
            _arLoading = _rootCom.GetChild("loading").asCom;
            _arLoading.visible = false;
            _arLoading.touchable = false;
        }

        public Texture BindTexture
        {
            get
            {
                return _bindTexture;
            }
        }

        /// <summary>
        /// Must be called before the page is shown, since the coroutine and ShowModel both read
        /// _sdData.
        /// </summary>
        public void setData(RoleSD sdData, Texture bindTexture, bool useDefault = false)
        {
            _sdData = sdData;
            _bindTexture = bindTexture;
            _useDefault = useDefault;
        }

        /// <summary>
        /// Path of the current book's bundle for this role; Close also uses it to unload, which is
        /// why _sdData is cleared only after that.
        /// </summary>
        string modelBundleName
        {
            get{
                return SingletonComponent<BookDownloadManager>.Instance.GetAssetBundlePath(Singleton<BookManager>.Instance.CurBookSd.BundleName,_sdData.AssetBundle);
            }
        }

        protected override void OnShow()
        {
            UnityCallMobel.SetStatusBarHidden(true);
            SingletonComponent<VuforiaARHandler>.Instance.OpenARCamera();
            GlobalEvent.Instance.AddListener((int)ENetCallbackEvent.UpdateDownloadProgress, OndownloadProgress);
            GlobalEvent.Instance.AddListener((int)ENetCallbackEvent.DownloadFailed, OnDownloadFailed);
            ScreenAdaptive.SetScreenOrientation(ScreenAdaptive.eScreenOriType.AutoRotation);
            Utils.RegisterBackKeyListener(this, Close);
            // After a photo capture the model already exists, so the download and load are not
            // repeated.
            if (model == null)
            {
                SingletonComponent<CoroutineHelper>.Instance.StartCoroutine(StartDownload());
            }
        }
        
        public IEnumerator StartDownload()
        {
            downloadFailed = false;
            // After the delay, the identity check stops the coroutine if this page was removed or
            // replaced in the meantime.
            yield return new WaitForSeconds(2f);
            if(PageMgr.Instance.GetPage<ArCameraPage>() == null || PageMgr.Instance.GetPage<ArCameraPage>() != this)
            {
                yield break;
            }

            // Fast path when local assets are in use or this entry is already downloaded.
            if (GlobalData.LoadLocalAssets || SingletonComponent<BookDownloadManager>.Instance.IsPageDownloaded(_sdData.EntryId))
            {
                hideDownLoading();
                ShowModel();
                yield break;
            }

            BookDownloader downloader = SingletonComponent<BookDownloadManager>.Instance.getDownLoader(Singleton<BookManager>.Instance.CurBookID);
            // A download for the book may already be running. It is waited for first, because it
            // may cover this entry, which is rechecked below.
            if (downloader != null && downloader.IsDownloading() )
            {
                showDownLoading(downloader);
                while (downloader.IsDownloading())
                {
                    if (PageMgr.Instance.GetPage<ArCameraPage>() == null || PageMgr.Instance.GetPage<ArCameraPage>() != this)
                    {
                        yield break;
                    }
                    // Yielding 0 waits one frame before checking again.
                    yield return 0;
                }
            }
            if (downloadFailed)
            {
                yield break;
            }

            if (SingletonComponent<BookDownloadManager>.Instance.IsPageDownloaded(_sdData.EntryId))
            {
                hideDownLoading();
                ShowModel();
                yield break;
            }
            

            // Only now is this role's asset requested; the same loading panel tracks it.
            downloader.DownloadRoleAsset(_sdData);
            showDownLoading(downloader);

            while (downloader.IsDownloading())
            {
                if (PageMgr.Instance.GetPage<ArCameraPage>() == null || PageMgr.Instance.GetPage<ArCameraPage>() != this)
                {
                    yield break;
                }
                yield return 0;
            }
            if (downloadFailed)
            {
                yield break;
            }
            // Reached when the download ended without a failure event.
            hideDownLoading();
            ShowModel();
        }

        public void showDownLoading(BookDownloader downloader)
        {
            _arLoading.visible = true;
            UGUIContent.Instance.PlayTaotaoSpineAnim();
            SetDownloadPercent(downloader.DownloadPercent);
            _btnCamera.visible = false;
        }
        public void hideDownLoading()
        {
            _arLoading.visible = false;
            _btnCamera.visible = true;
            UGUIContent.Instance.StopTaotaoSpineAnim();
        }
        private void SetDownloadPercent(int percent)
        {
            // Progress that arrives while the panel is hidden is ignored.
            if (_arLoading.visible)
            {
                _arLoading.GetChild("text").text = string.Format("{0} {1}%", LocalLanguage.DOWNLOADING, percent);
            }
        }

        void OndownloadProgress(object obj)
        {
            if (obj != null)
            {
                BookDownloader downloader = obj as BookDownloader;
                SetDownloadPercent(downloader.DownloadPercent);
            }
        }

        /// <summary>
        /// Any non-null payload marks a failure for this page and restores the shot button.
        /// </summary>
        void OnDownloadFailed(object obj)
        {
            if (obj != null)
            {
                downloadFailed = true;
                BookDownloader downloader = obj as BookDownloader;
                hideDownLoading();
            }
        }

        void ShowModel()
        {
			// The page may have been removed or hidden before the coroutine got here; the same
			// check repeats in the async callback.
			if (isDisposed || !isShow)
			{
				return;	
			}
            //set lua bytes
            Singleton<BookManager>.Instance.DoLua(Singleton<BookManager>.Instance.CurBookSd.BundleName);
            //load manifest 
            if (!GlobalData.LoadLocalAssets)
            {
                // Loads the platform manifest from the book's bundle folder before the prefab is
                // requested below.
                string assetPath = SingletonComponent<BookDownloadManager>.Instance.GetAssetBundlePath(Singleton<BookManager>.Instance.CurBookSd.BundleName, ABUtility.GetPlatformName());
                AssetBundleManager.LoadManifest(assetPath);
            }
            //load result
            PTResourceManager.Instance.LoadAssetAsync<GameObject>(
                modelBundleName, _sdData.Prefab, (bool succes, GameObject go) =>
                {
					if (isDisposed || !isShow)
					{
						return;	
					}

                    // Any gyro component left from an earlier show is destroyed and the camera
                    // reset to the origin before a fresh one is added.
                    GameObject camobj = SingletonComponent<VuforiaARHandler>.Instance.ARMainCamera.gameObject;
                    GyroControllerStandard gyc1 = camobj.GetComponent<GyroControllerStandard>();
                    if (gyc1 != null)
                    {
                        UnityEngine.Object.Destroy(gyc1);
                    }
                    SingletonComponent<VuforiaARHandler>.Instance.ARCamera.transform.localPosition = new Vector3(0, 0, 0);
                    SingletonComponent<VuforiaARHandler>.Instance.ARCamera.transform.localRotation = Quaternion.Euler(0, 0, 0);

                    
                    GyroControllerStandard gyc = camobj.AddComponent<GyroControllerStandard>();
                    // When the load fails, go is null and model stays null, so the gyro callback
                    // and the layer step do nothing.
                    if (go != null)
                    {
                        model = new GameObject();
                        model.transform.localPosition = new Vector3(0, 0, 0);
                        modelReal = GameObject.Instantiate(go) as GameObject;
                        modelReal.transform.SetParent(model.transform);
                        model.name = _sdData.Prefab;
                        model.transform.localRotation = Quaternion.Euler(0, 180, 0);
                        // Uniform scale from the role data; for example, MuvScale 0.5 gives a
                        // half-size model.
                        model.transform.localScale = new Vector3(_sdData.MuvScale, _sdData.MuvScale, _sdData.MuvScale);
                    }
                    
                    // Runs on each gyro update.
                    gyc.AttachGyro(newrotation =>
                    {
                        //set ar camera  
                        if (model != null)
                        {
                            camobj.transform.localRotation = newrotation;
                            // Parenting under the camera makes the local position (0,0,2) mean two
                            // units in front of it; unparenting then leaves the model at that
                            // world pose while the camera keeps turning.
                            model.transform.SetParent(camobj.transform);
                            model.transform.localRotation = Quaternion.Euler(camobj.transform.localRotation.eulerAngles.x, 180, 0);
                            model.transform.localPosition = new Vector3(0, 0, 2);
                            model.transform.SetParent(null);


                            // The texture is applied again on each update. ModelTextureController
                            // gets the bound texture with tag 0 for default or 1 otherwise.
                            // Failing that, UVModelController has its Lua Init called and gets the
                            // bound UVs unless the default is used.
                            ModelTextureController modelTextureController = modelReal.GetComponent<ModelTextureController>();
                            if (modelTextureController != null)
                            {
                                modelTextureController.ChangeTexture(_bindTexture);
                                modelTextureController.ChangeTextureTag(_useDefault ? 0 : 1);
                            }
                            else
                            {
                                UVModelController uvModelController = modelReal.GetComponent<UVModelController>();
                                if (uvModelController != null)
                                {
                                    LuaMain.GetLuaComponent(modelReal,"ModelAnimController").CallLuaFunction("Init");  
                                    uvModelController.isRealtimeUV = false;
                                    if (!_useDefault)
                                    {
                                        uvModelController.ChangeUV(_bindTexture);
                                    }
                                }
                            }
                        }
                    });

                        if (model != null)
                        {
                            // Runs once after the load, outside the gyro callback, moving the
                            // model and its children to the arcamera layer.
                            UnityExtension.SetLayerRecursively(model, LayerMask.NameToLayer("arcamera"));
                        }
                });
        }

        /// <summary>
        /// The model is not freed here, so hiding for a photo keeps it.
        /// </summary>
        protected override void OnHide()
        {
            UGUIContent.Instance.StopTaotaoSpineAnim();
            GlobalEvent.Instance.RemoveListener((int)ENetCallbackEvent.UpdateDownloadProgress, OndownloadProgress);
            GlobalEvent.Instance.RemoveListener((int)ENetCallbackEvent.DownloadFailed, OnDownloadFailed);
            ScreenAdaptive.SetScreenOrientation(ScreenAdaptive.eScreenOriType.Portrait_Lock);
            Utils.UnRegisterBackKeyListener(this);
        }

		public void Close()
		{
            // The page is removed and the gallery shown before the gyro, model, bundle and texture
            // are released.
            PageMgr.Instance.RemovePage(this);
            PageMgr.Instance.ShowPage<GalleryPage>("Gallery","CardsPanel", PageShowType.Normal);

            GameObject camobj = SingletonComponent<VuforiaARHandler>.Instance.ARMainCamera.gameObject;
            var gyc = camobj.GetComponent<GyroControllerStandard>();
            UnityEngine.Object.Destroy(gyc);

            if (model != null)
            {
                UnityEngine.Object.Destroy(model);
                PTResourceManager.UnloadAssetBundle(modelBundleName, true);
                model = null;
            }
            // The page owns the texture given to setData and destroys it here; Unity's bool test
            // is false for a missing or destroyed texture.
            if ( _bindTexture)
            {
                UnityEngine.Object.DestroyImmediate(_bindTexture);
                _bindTexture = null;
            }
            _sdData = null;
            SingletonComponent<VuforiaARHandler>.Instance.CloseScene();

            SingletonComponent<VuforiaARHandler>.Instance.ARMainCamera.transform.localPosition = new Vector3(0, 0, 0);
            SingletonComponent<VuforiaARHandler>.Instance.ARMainCamera.transform.localRotation = Quaternion.Euler(0, 0, 0);

            UnityCallMobel.SetStatusBarHidden(false);
		}

	    private void OnShot()
		{
			Hide();
            // Show runs when capture ends, and because model still exists, OnShow skips the
            // download.
            CapturePage.ShowPhotoCapture(() => Show());
		}
    }
}

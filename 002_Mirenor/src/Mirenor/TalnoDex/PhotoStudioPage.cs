/*
 * Runs the AR photo studio screen. Init wires the top bar, shop, AR, creation, help and download
 * controls. Each OnShow starts a coroutine that waits for the gallery and the new-image notice
 * store to finish loading, then fills one list cell per role of the current book. While shown, the
 * page routes download progress, finish and failure events to its BookDownloadUI and drops those
 * listeners in OnHide. The AR and creation buttons open their scenes only when the book is local
 * or downloaded; otherwise they show a toast during a download or start one. The static members
 * open and close the landscape creation scene and share isShowCreationScene, creationObject and
 * creationBackKeyPage between those two paths.
 */
using System;
using System.Collections;
using DG.Tweening;
using FairyGUI;
using UnityEngine;
using Mirenor.TalnoDex;
using Mirenor.TalnoDex.FairyGUIEx;
using RalviTor.AssetBundles;
using DranoTec;

namespace Mirenor.TalnoDex
{
    public class PhotoStudioPage : BasePage
    {
        private GList _photoList;
        private GButton _btnAR;
        private Transition _btnARAnim;
        private GButton _btnCreation;
        /// <summary>
        /// Loading cover that is shown from Init until the cell at the last index renders; its
        /// "wait" transition runs meanwhile, and "flash" ends with the cover hidden.
        /// </summary>
        private GObject _waitingMask;
        /// <summary>
        /// Owns the download and delete buttons and the progress image; download events reach it
        /// only between OnShow and OnHide.
        /// </summary>
        private BookDownloadUI bookDownloadUI;

        public PhotoStudioPage() { }

        public override void Init()
        {
            base.Init();
            var topNav = _rootCom.GetChild("top").asCom;
            topNav.GetChild("title").asTextField.text = LocalLanguage.Title_ARPhotoStudio;

            topNav.GetChild("button_back").onClick.Set(OnBtnBack);

            // Logs a click_purchase event, then opens the current book's purchase URL; a null or
            // empty URL only logs a warning.
            _rootCom.GetChild("button_shop").onClick.Set(() =>
            {
                Singleton<DataCollectHandler>.Instance.Event("click_purchase");
                if (!string.IsNullOrEmpty(Singleton<BookManager>.Instance.CurBookSd.BuyBookUrl))
                {
                    UnityCallMobel.HyperlinkWithUrl(Singleton<BookManager>.Instance.CurBookSd.BuyBookUrl);
                }
                else
                {
                    Debug.LogWarning(">>>>> 没有配置书籍购买链接，见hssd book配置项：书籍购买链接");
                }
            });

            _btnAR = _rootCom.GetChild("button_ar").asButton;
            _btnAR.onClick.Set(OnBtnAR);
            _btnARAnim = _btnAR.asCom.GetTransition("t0");
            // Stops the AR button's t0 transition while the current book is not yet downloaded.
            if (!SingletonComponent<BookDownloadManager>.Instance.IsBookDownloaded(Singleton<BookManager>.Instance.CurBookID))
            {
                _btnARAnim.Stop();
            }

            _btnCreation = _rootCom.GetChild("button_creation").asButton;
            _btnCreation.onClick.Set(OnBtnCreation);
            
            var btnDownload = _rootCom.GetChild("button_download").asButton;
            var btnDelete = _rootCom.GetChild("button_delete").asButton;
            var imgDownlaodProgress = _rootCom.GetChild("download_progress").asCom.GetChild("progress").asImage;
            bookDownloadUI = new BookDownloadUI(btnDownload, btnDelete, imgDownlaodProgress, null);

            _photoList = _rootCom.GetChild("photo_list").asList;
            _waitingMask = _rootCom.GetChild("waiting_mask");
           
            // The cover stays up until WaitShowGallery finishes the last cell.
            _waitingMask.visible = true;
            
            // Unity's int Random.Range excludes the upper bound, so this yields 1 to 4 (e.g. 3
            // gives "bgm3"); the track is started only when isPlayingMusic reports that exact name
            // is not already playing.
            int musicIndex = UnityEngine.Random.Range(1, 5);
            if (!SingletonComponent<AudioManager>.Instance.isPlayingMusic("Audio_photostudio", string.Format("bgm{0}", musicIndex)))
            {
                SingletonComponent<AudioManager>.Instance.PlayMusicLoop("Audio_photostudio", string.Format("bgm{0}", musicIndex));
            }

            _rootCom.GetChild("button_help").asButton.onClick.Set(OnBtnHelp);

            // Loads the package that OnBtnHelp builds its overlay from; OnBtnBack and
            // CloseCreationScene remove it again.
            FairyGUIUtils.AddPackage("ARPhotoStudioTutorial");
        }

        protected override void OnShow()
        {
            // At most one guide step starts here: the creation guide is tried only when DoGuide
            // returns false for the AR entry step.
            if (!SingletonComponent<GuideManager>.Instance.DoGuide("photostudio_main", "AR入口介绍", _btnAR))
            {
                SingletonComponent<GuideManager>.Instance.DoGuide("creation_guide", "创作按钮", _btnCreation);
            }

            // Runs on the shared CoroutineHelper instance; every show refills the list from zero
            // items.
            SingletonComponent<CoroutineHelper>.Instance.StartCoroutine(WaitShowGallery());

            // OnHide removes these by building delegates with the same target and method, which
            // compare equal under C# delegate equality.
            GlobalEvent.Instance.AddListener((int)DownloadEvent.DOWNLOAD_PROGRESS
                , new Action<object>(bookDownloadUI.OndownloadProgress), EPriority.Low);
            GlobalEvent.Instance.AddListener((int)DownloadEvent.DOWNLOAD_FINISH
                , new Action<object>(bookDownloadUI.OnDownloadFinish), EPriority.Low);
            GlobalEvent.Instance.AddListener((int)DownloadEvent.DOWNLOAD_FAILED
                , new Action<object>(bookDownloadUI.OnDownloadFailed), EPriority.Low);
            // When camera permission is missing, the user is offered the settings view; the page
            // keeps showing either way.
            if (!RalviTor.Core.PTUniInterface.HasCameraPermission())
            {
                RalviTor.Core.PTUniInterface.GotoCameraPermissionSettingView("未打开摄像头权限", "立即前往", "暂不打开");
            }

            // While the page is shown, the back key goes to OnBtnBack, except when OnBtnHelp has
            // swapped in OnHelpPanelClose.
            Utils.RegisterBackKeyListener(this, OnBtnBack);
        }

        protected override void OnHide()
        {
            // Unregistered first, so a hidden page no longer answers the back key.
            Utils.UnRegisterBackKeyListener(this);

            // Resets the current step of both guides that OnShow may have started.
            SingletonComponent<GuideManager>.Instance.ResetCurStep("creation_guide", "创作按钮");      
            SingletonComponent<GuideManager>.Instance.ResetCurStep("photostudio_main", "AR入口介绍");

            GlobalEvent.Instance.RemoveListener((int)DownloadEvent.DOWNLOAD_PROGRESS
                , new Action<object>(bookDownloadUI.OndownloadProgress));
            GlobalEvent.Instance.RemoveListener((int)DownloadEvent.DOWNLOAD_FINISH
                , new Action<object>(bookDownloadUI.OnDownloadFinish));
            GlobalEvent.Instance.RemoveListener((int)DownloadEvent.DOWNLOAD_FAILED
                , new Action<object>(bookDownloadUI.OnDownloadFailed));
        }

        /// <summary>
        /// The bundle unloaded here is the same DefaultUVBundleName(-1) bundle that list cells load
        /// default images from; afterwards, assets that nothing references are freed.
        /// </summary>
        protected override void OnDispose()
        {
            //删除默认UV图包
            GameUtils.UnLoadAssetBundle(Singleton<GalleryManager>.Instance.DefaultUVBundleName(-1), true);

            Resources.UnloadUnusedAssets();
        }

        /// <summary>
        /// Clears the list, shows the animated cover and yields one frame at a time until both
        /// GalleryManager and PhotoStudioUVNotice report IsLoadFinish. It then installs the item
        /// renderer and sets numItems to the role count, which makes the list render cells; cell
        /// index i reads CurBookSd.Roles[i].
        /// </summary>
        public System.Collections.IEnumerator WaitShowGallery()
        {
            _waitingMask.visible = true;
            _waitingMask.asCom.GetTransition("wait").Play();
            // Zeroing the count drops cells from an earlier show before the renderer is replaced.
            _photoList.numItems = 0;

            while (!Singleton<GalleryManager>.Instance.IsLoadFinish)
            {
                yield return null;
            }

            // The renderer reads dataList and newestId from the notice store, so that store must
            // finish loading first.
            while (!Singleton<PhotoStudioUVNotice>.Instance.IsLoadFinish)
            {
                yield return null;
            }

            _photoList.itemRenderer = (index, item) =>
            {
                var photoLoader = item.asCom.GetChild("photo_loader").asLoader as CustomGLoader;
                // The book's Roles list holds keys into the global role table, and the cell index
                // picks the key.
                var roleSd = Singleton<HssdManager>.Instance.Data.Roles[Singleton<BookManager>.Instance.CurBookSd.Roles[index]];
                var uv = Singleton<GalleryManager>.Instance.GetUsedImageByRoleId(roleSd.RoleId);
                if (uv._imageType == GalleryImageInfo.ImageType.DEFAULT)
                {
                    photoLoader.loadType = GLoaderType.ABAsync;
                    photoLoader.abName = Singleton<GalleryManager>.Instance.DefaultUVBundleName(-1);
                    photoLoader.url = uv.imageName;
                }
                else
                {
                    photoLoader.loadType = GLoaderType.WWWLoadClientImage;
                    photoLoader.SetLoadCallback(null);
                    photoLoader.url = "file://" + ResPathsDefine.PersonalGalleryImageFilePath + uv.imageName;
                }

                // The "new" badge shows while the role id is listed in the notice store's
                // dataList.
                item.asCom.GetChild("new").visible = Singleton<PhotoStudioUVNotice>.Instance.ExistRoleId(roleSd.RoleId);

                // Opening a role hides this page, selects the role with 4 images per page in
                // GalleryManager and shows the gallery. It then clears the role's new flag and, if
                // it matches, the newest id.
                photoLoader.onClick.Set(() =>
                {
                    Hide();
                    Singleton<GalleryManager>.Instance.CurRoleID = roleSd.RoleId;
                    Singleton<GalleryManager>.Instance.PageMaxImageNum = 4;
                    PageMgr.Instance.ShowPage<GalleryPage>("Gallery", "CardsPanel_ARPS", PageShowType.Normal);

                    Singleton<PhotoStudioUVNotice>.Instance.OnDeleteNewUV(roleSd.RoleId);
                });

                // Scrolls the most recently added role's cell into view.
                if(Singleton<PhotoStudioUVNotice>.Instance.Info.newestId == roleSd.RoleId)
                {
                    _photoList.ScrollToView(index);
                }

                // Only the cell at the last index dismisses the cover: "wait" stops, "flash"
                // plays, and the cover hides when flash completes. With zero roles no cell
                // renders, so this branch does not run.
                if (index == Singleton<BookManager>.Instance.CurBookSd.Roles.Count - 1)
                {
                    _waitingMask.asCom.GetTransition("wait").Stop();
                    _waitingMask.asCom.GetTransition("flash").Play(() =>
                    {
                        _waitingMask.visible = false;
                    });
                }
            };

            // Setting numItems starts rendering through the renderer above.
            _photoList.numItems = Singleton<BookManager>.Instance.CurBookSd.Roles.Count;
        }

        /// <summary>
        /// Does nothing while any of the three photo studio guides is running. Otherwise it stops
        /// the music, removes this page and shows MainPage, then removes a leftover tutorial page
        /// and the tutorial package if they exist.
        /// </summary>
        public void OnBtnBack()
        {
            if (SingletonComponent<GuideManager>.Instance.IsGuideing("photostudio_main")
            || SingletonComponent<GuideManager>.Instance.IsGuideing("photostudio_ar")
            || SingletonComponent<GuideManager>.Instance.IsGuideing("creation_guide"))
            {
                return;
            }

            SingletonComponent<AudioManager>.Instance.StopMusic();
            PageMgr.Instance.RemovePage(this);
            PageMgr.Instance.ShowPage<MainPage>("TalnoDex", "MainPage", PageShowType.Normal);

            if (PageMgr.Instance.GetPage<PhotoStudioTutorialPage>() != null)
            {
                PageMgr.Instance.RemovePage<PhotoStudioTutorialPage>();
            }

            if (UIPackage.GetByName("ARPhotoStudioTutorial") != null)
            {
                FairyGUIUtils.RemovePackage("ARPhotoStudioTutorial", true);
            }
        }

        /// <summary>
        /// DoGuide for the end-of-entry step always runs first; the press is ignored only when that
        /// call returns false while the main guide is still active.
        /// </summary>
        private void OnBtnAR()
        {
            if (!SingletonComponent<GuideManager>.Instance.DoGuide("photostudio_main", "结束入口引导")
                && SingletonComponent<GuideManager>.Instance.IsGuideing("photostudio_main"))
            {
                return;
            }

            // With local assets or a downloaded book, this page hides and the AR scene opens with
            // a back action that re-shows it. A download in progress only shows a toast; otherwise
            // CheckDownload runs.
            if (GlobalData.LoadLocalAssets || SingletonComponent<BookDownloadManager>.Instance.IsBookDownloaded(Singleton<BookManager>.Instance.CurBookID))
            {
                Hide();
                ShowARScene(
                    () => PageMgr.Instance.ShowPage<PhotoStudioPage>("ARPhotoStudio", "PhotoStudioPage", PageShowType.Normal)
                    , false);
                return;
            }
            else if (bookDownloadUI.IsDownloading())
            {
                FairyGUIUtils.ShowToast(LocalLanguage.LoadingTip_Download);
                return;
            }
            bookDownloadUI.CheckDownload();
        }

        /// <summary>
        /// Passes showBackPage inside a lambda to OpenARScene with the ARPage_UV component type;
        /// clearUI is passed through unchanged.
        /// </summary>
        public static void ShowARScene(Action showBackPage, bool clearUI)
        {
            PageMgr.Instance.OpenARScene(
            () =>
            {
                showBackPage();
            }, clearUI, PageComponentType.ARPage_UV);
        }

        /// <summary>
        /// Uses the same gate as OnBtnAR, except the creation guide step is always advanced and
        /// guide state never stops the press.
        /// </summary>
        private void OnBtnCreation()
        {
            SingletonComponent<GuideManager>.Instance.DoGuide("creation_guide", "创作按钮结束", _btnCreation);

            if (GlobalData.LoadLocalAssets || SingletonComponent<BookDownloadManager>.Instance.IsBookDownloaded(Singleton<BookManager>.Instance.CurBookID))
            {
                ShowCreationScene();
                return;
            }
            else if (bookDownloadUI.IsDownloading())
            {
                FairyGUIUtils.ShowToast(LocalLanguage.LoadingTip_Download);
                return;
            }
            bookDownloadUI.CheckDownload();
        }

        /// <summary>
        /// Help overlay made by OnBtnHelp; null once OnHelpPanelClose runs.
        /// </summary>
        GObject helpPanel;

        /// <summary>
        /// Gives the back key back to OnBtnBack and disposes the overlay; with no overlay, only the
        /// handler is swapped.
        /// </summary>
        private void OnHelpPanelClose()
        {
            Utils.UnRegisterBackKeyListener(this);
            Utils.RegisterBackKeyListener(this, OnBtnBack);

            if (helpPanel != null)
            {
                helpPanel.Dispose();
                helpPanel = null;
            }
        }

        /// <summary>
        /// Points the back key at OnHelpPanelClose, then builds a tutorial_ar overlay sized to this
        /// page that follows its size. Four texts map to the scroll pane's page index: dot0 is the
        /// moving marker, and dot1 to dot4 are the spots it copies. For example, page 2 shows
        /// Content3 and moves dot0 onto dot3.
        /// </summary>
        private void OnBtnHelp()
        {
            Utils.UnRegisterBackKeyListener(this);
            Utils.RegisterBackKeyListener(this, OnHelpPanelClose);
            string resName = "tutorial_ar";
            int pageCount = 4;
            helpPanel = FairyGUIUtils.CreateObject("ARPhotoStudioTutorial", resName, _rootCom);
            var helpPanelCom = helpPanel.asCom;
            helpPanelCom.SetSize(_rootCom.size.x, _rootCom.size.y);
            helpPanelCom.AddRelation(_rootCom, RelationType.Size);
            var scrollPane = helpPanelCom.GetChild("scroll").asList.scrollPane;
            string title = LocalLanguage.PhotoStudioTutorialTitle_AR;
            string[] detailContents = new string[4];
            detailContents[0] = LocalLanguage.PhotoStudioTutorialContent1_AR;
            detailContents[1] = LocalLanguage.PhotoStudioTutorialContent2_AR;
            detailContents[2] = LocalLanguage.PhotoStudioTutorialContent3_AR;
            detailContents[3] = LocalLanguage.PhotoStudioTutorialContent4_AR;
            var scrollDot = helpPanelCom.GetChild("dot0");
            GObject[] scrollDotList = new GObject[pageCount];
            // i runs from 1 to 4, so dot1 fills slot 0.
            for (int i = 1; i <= scrollDotList.Length; ++i)
            {
                scrollDotList[i - 1] = helpPanelCom.GetChild("dot" + i);
            }
            helpPanelCom.GetChild("title").asTextField.text = title;
            var detailText = helpPanelCom.GetChild("detailText").asTextField;
            helpPanelCom.GetChild("button_close").onClick.Set(OnHelpPanelClose);

            scrollPane.onScrollEnd.Set(()=> {
                detailText.text = detailContents[scrollPane.currentPageX];
                scrollDot.xy = scrollDotList[scrollPane.currentPageX].xy;
            });
            // Sets the text and marker for the starting page before any scroll ends.
            detailText.text = detailContents[scrollPane.currentPageX];
            scrollDot.xy = scrollDotList[scrollPane.currentPageX].xy;

            // Marks the AR tutorial as seen under the same key that PhotoStudioTutorialPage checks
            // before it auto-opens the tutorial.
            if (!PlayerPrefs.HasKey("show_photostudio_tutorial_ar"))
            {
                PlayerPrefs.SetInt("show_photostudio_tutorial_ar", 1);
            }

            // Sends the same event id and value that PhotoStudioTutorialPage.ShowTutorial sends
            // when its overlay opens.
            GlobalEvent.Instance.Dispatch(500001, true);
        }

        /// <summary>
        /// True from ShowCreationScene until CloseCreationScene; it gates both the back handler and
        /// whether the loaded prefab is instantiated.
        /// </summary>
        public static bool isShowCreationScene = false;

        /// <summary>
        /// The order of steps matters here. The page is hidden and stored in creationBackKeyPage,
        /// the back handler is registered, and the tutorial page is created in the FadeSwitch
        /// callback before PageMgr.Dispose runs. Then every package except Common, TalnoDex and
        /// ARShow is removed, the screen locks to landscape, the book's Lua runs, the creation
        /// prefab loads asynchronously and the AR camera opens.
        /// </summary>
        public static void ShowCreationScene()
        {
            isShowCreationScene = true;
            //隐藏首页
            PageMgr.Instance.GetPage<PhotoStudioPage>().Hide();

            //特殊处理返回事件
            creationBackKeyPage = PageMgr.Instance.GetPage<PhotoStudioPage>();
            // Leaves only while the scene is still flagged open and no guide is running. It first
            // calls DestroyScene on the spawned object's Lua component, then leaves through
            // LuaHelperFunc.
            Utils.RegisterBackKeyListener(creationBackKeyPage, () =>
            {
                if (isShowCreationScene 
                    && !SingletonComponent<GuideManager>.Instance.IsGuideing("photostudio_main")
                    && !SingletonComponent<GuideManager>.Instance.IsGuideing("photostudio_ar")
                    && !SingletonComponent<GuideManager>.Instance.IsGuideing("creation_guide"))
                {
                    if (creationObject != null)
                    {
                        LuaMain.GetLuaComponent(creationObject, "PageCreationMain").CallLuaFunction("DestroyScene");
                        creationObject = null;
                    }

                    LuaHelperFunc.FromCreationSceneTo(nameof(PhotoStudioPage), null);
                }
            });

            UnityCallMobel.SetStatusBarHidden(true);

            PageMgr.Instance.FadeSwitch(() =>
            {
                //显示教程
                var tutorialPage = PageMgr.Instance.CreatePage<PhotoStudioTutorialPage>("ARPhotoStudioTutorial", "tutorial_enter", PageShowType.Normal);
                tutorialPage.SetCreationTutorial();
                tutorialPage.Show();
            });

            //界面清理
            PageMgr.Instance.Dispose();
            FairyGUIUtils.RemoveAllPackagesExcept(true, new string[]{"Common", "TalnoDex", "ARShow"});

            ScreenAdaptive.SetScreenOrientation(ScreenAdaptive.eScreenOriType.Landscape_Lock);
            //创建场景
            Singleton<BookManager>.Instance.DoLua(Singleton<BookManager>.Instance.CurBookSd.BundleName);

            // The callback checks the flag again, so a prefab that arrives after
            // CloseCreationScene is not instantiated.
            PTResourceManager.Instance.LoadAssetAsync<GameObject>(
                SingletonComponent<BookDownloadManager>.Instance.GetAssetBundlePath(
                    Singleton<BookManager>.Instance.CurBookSd.BundleName, 
                    "photostudio_creation"
                ), "page_creation", (success, prefab) => 
            {
                if (isShowCreationScene)
                {
                    creationObject = UnityEngine.Object.Instantiate(prefab);
                    creationObject.name = "page_creation";
                }
            });

            SingletonComponent<VuforiaARHandler>.Instance.OpenARCamera();
        }

        /// <summary>
        /// Reverses ShowCreationScene: it drops the back handler on the stored page, restores
        /// portrait, fades, closes the AR camera, removes the tutorial package and page, and
        /// re-shows the photo studio page and status bar. creationObject is set to null here;
        /// DestroyScene runs only in the back handler.
        /// </summary>
        public static void CloseCreationScene()
        {
            Utils.UnRegisterBackKeyListener(creationBackKeyPage);

            ScreenAdaptive.SetScreenOrientation(ScreenAdaptive.eScreenOriType.Portrait_Lock);
            PageMgr.Instance.FadeSwitch(null);

            SingletonComponent<VuforiaARHandler>.Instance.CloseARCamera();

            FairyGUIUtils.RemovePackage("ARPhotoStudioTutorial", true);
            //回到首页
            PageMgr.Instance.ShowPage<PhotoStudioPage>("ARPhotoStudio", "PhotoStudioPage", PageShowType.Normal);
            UnityCallMobel.SetStatusBarHidden(false);

            PageMgr.Instance.RemovePage<PhotoStudioTutorialPage>();

            isShowCreationScene = false;
            creationObject = null;
        }

        /// <summary>
        /// Instance of page_creation while the creation scene is open; null before it loads and
        /// after leaving.
        /// </summary>
        public static GameObject creationObject;
        // The page the creation scene's back entry is registered with; it is disposed while the scene is open.
        static PhotoStudioPage creationBackKeyPage;
    }
}

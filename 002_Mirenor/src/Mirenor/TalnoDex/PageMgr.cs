/*
 * Manages the pages shown under one FairyGUI root. Initialize loads the base packages, builds the
 * Root component and attaches this MonoBehaviour to it; Awake then publishes the singleton. Pages
 * are kept in pageList and matched by exact runtime type. CreatePage builds and initializes a
 * page, the ShowPage and HidePage overloads find one by type or by class name, and RemovePage
 * disposes it. Each frame the manager forwards Update to every page and reports screen size
 * changes. It also runs an input-blocking fade and opens and closes the AR scene around an ARPage.
 */
using FairyGUI;
using Mirenor.TalnoDex.FairyGUIEx;
using RalviTor.Core;

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Mirenor.TalnoDex
{
    /// <summary>
    /// Lets callers show or hide a page by class name string instead of by a generic type argument.
    /// </summary>
    public static class PageLuaHelperFunc
    {
        public static void ShowPage(string pageName)
        {
            PageMgr.Instance.ShowPage(pageName);
        }

        public static void HidePage(string pageName)
        {
            PageMgr.Instance.HidePage(pageName);
        }
    }

    public class PageMgr : MonoBehaviour
    {
        #region Singleton
        static PageMgr _instance = null;
        public static PageMgr Instance { get { return _instance; } }

        /// <summary>
        /// Order matters here: AddComponent runs Awake, which sets Instance, and the rootView
        /// setter then needs the Root component to have a child named flash.
        /// </summary>
        public static void Initialize()
        {
            //Register TalnoDex package
            FairyGUIUtils.AddPackage("TalnoDex");
            FairyGUIUtils.AddPackage("Common");

            //build root
            GObject rootObj = FairyGUIUtils.CreateObject("TalnoDex", "Root", GRoot.inst);
            rootObj.size = GRoot.inst.size;
            rootObj.AddRelation(GRoot.inst, RelationType.Size);
            PageMgr pageMgr = rootObj.displayObject.gameObject.AddComponent<PageMgr>();
            pageMgr.rootView = rootObj.asCom;
        }
        #endregion

        private GComponent _rootView;
        private GObject _fadeFlash;

        public GComponent rootView
        {
            get
            {
                return _rootView;
            }
            set
            {
                _rootView = value;
                // Caches the flash child that FadeSwitch plays and keeps it hidden until a fade
                // starts.
                _fadeFlash = _rootView.GetChild("flash");
                _fadeFlash.visible = false;
            }
        }

        public BasePage curPage { get; set; }

        List<BasePage> pageList  = new List<BasePage>();


        #region Show/Hide Page
        /// <summary>
        /// Returns the listed page of type T if there is one, ignoring pkgName, resName and
        /// showType. Otherwise it builds the package item, sizes it to GRoot with a size relation
        /// to rootView, creates T through its parameterless constructor, sets root and the naming
        /// fields, and calls Init before listing the page.
        /// </summary>
        public T CreatePage<T>(string pkgName, string resName, PageShowType showType = PageShowType.Normal) where T : BasePage
        {
            System.Type ty = typeof(T);
            var findPage = pageList.Find((p) => { return p.GetType() == ty; });
            if (findPage != null)
            {
                return findPage as T;
            }

            FairyGUIUtils.AddPackage(pkgName);
            GComponent root = UIPackage.CreateObject(pkgName, resName) as GComponent;
            root.visible = true;
            root.fairyBatching = true;
            root.SetSize(GRoot.inst.width, GRoot.inst.height);
            root.AddRelation(_rootView, RelationType.Size);
            _rootView.AddChild(root);

            T newPage = System.Activator.CreateInstance<T>();
            newPage.root = root;
            newPage.packageName = pkgName;
            newPage.resName = resName;
            newPage.showType = showType;
            newPage.Init();
            pageList.Add(newPage);
            return newPage;
        }

        public T ShowPage<T>(string pkgName, string resName, PageShowType showType = PageShowType.Normal, params object[] args) where T : BasePage
        {
            T page = this.CreatePage<T>(pkgName, resName, showType);
            page.Show(args);
            return page;
        }

        /// <summary>
        /// Only finds an existing page and never creates one; it logs a warning when no page of
        /// type T is listed.
        /// </summary>
        public void ShowPage<T>(params object[] args) where T : BasePage
        {
            var page = pageList.Find((p) => { return p.GetType() == typeof(T); });
            if (page != null)
            {
                page.Show(args);
            }
            else
            {
                Debug.LogWarningFormat(">>>> Can't find page: {0}, please Call CreatePage to create one first", typeof(T).Name);
            }
        }

        /// <summary>
        /// Matches on the short class name without its namespace and shows the first page that
        /// matches.
        /// </summary>
        public void ShowPage(string pageClassName, params object[] args)
        {
            for (int i = 0; i < pageList.Count; i++)
            {
                if (pageList[i].GetType().Name.Equals(pageClassName))
                {
                    pageList[i].Show(args);
                    return;
                }
            }
            Debug.LogWarningFormat(">>>>>>> Can't show page: {0}, because it has not been created.", pageClassName);
        }

        public void HidePage<T>() where T : BasePage
        {
            var page = pageList.Find((p) => { return p.GetType() == typeof(T); });
            if (page != null)
            {
                page.Hide();
            }
        }

        public void HidePage(string pageClassName)
        {
            for (int i = 0; i < pageList.Count; i++)
            {
                if (pageList[i].GetType().Name.Equals(pageClassName))
                {
                    pageList[i].Hide();
                    return;
                }
            }
            Debug.LogWarningFormat(">>>>>>> Can't hide page: {0}, because it has not been created.", pageClassName);
        }

        public T GetPage<T>() where T : BasePage
        {
            return pageList.Find((p) => { return p.GetType() == typeof(T); }) as T;
        }

        #region Page List
        /// <summary>
        /// Registers a page built elsewhere; a page that is already listed is ignored, so its root
        /// is not added twice.
        /// </summary>
        public void AddPage(BasePage page)
        {
            if (!pageList.Contains(page))
            {
                pageList.Add(page);
                page.root.SetSize(GRoot.inst.width, GRoot.inst.height);
                page.root.AddRelation(_rootView, RelationType.Size);
                _rootView.AddChild(page.root);
            }
        }

        public void RemovePage(BasePage page)
        {
            pageList.Remove(page);
            page.Dispose();
        }

        public void RemovePage<T>() where T : BasePage
        {
            BasePage page = pageList.Find((p) => { return p.GetType() == typeof(T); }) as T;
            if (page != null)
            {
                RemovePage(page);
            }
            
        }
        #endregion


        #endregion

        #region FadeSwitch
        /// <summary>
        /// Blocks input from FairyGUI, the Unity EventSystem and EasyTouch, then plays the flash
        /// transition on top at sortingOrder 1000. When the transition completes it hides the
        /// flash, restores all three input sources and calls onFinishFadeEvent if one was given.
        /// </summary>
        public void FadeSwitch(System.Action onFinishFadeEvent)
        {
            pageTouchable = false;
            // Keeps the previously cached EventSystem when none is current, so the one disabled
            // here can still be re-enabled.
            eventSystem = EventSystem.current == null ? eventSystem : EventSystem.current;
            if (eventSystem != null)
            {
                eventSystem.enabled = false;
            }

            EasyTouch.instance.enable = false;
            _fadeFlash.sortingOrder = 1000;
            _fadeFlash.visible = true;
            _fadeFlash.asCom.GetTransition("flash").Play(() =>
            {
                _fadeFlash.visible = false;
                pageTouchable = true;
                if (eventSystem != null)
                {
                    eventSystem.enabled = true;
                }

                EasyTouch.instance.enable = true;

                if (onFinishFadeEvent != null)
                {
                    onFinishFadeEvent();
                }
            });
        }
        #endregion Fade

        public void Dispose()
        {
            // Each page is disposed before the list is cleared, so later lookups find nothing.
            foreach (BasePage page in pageList)
            {
                page.Dispose();
            }
            pageList.Clear();
        }


		#region pageTouchable
		public bool pageTouchable {
			get {
				return GRoot.inst.touchable;
			}

			set {
				GRoot.inst.touchable = value;
			}
		}
		#endregion

		//方便快速屏蔽界面所有按钮的交互
		static EventSystem eventSystem;

		#region Unity function
		Vector2 lastRootSize;
		void Awake()
		{
			_instance = this;
			lastRootSize = GRoot.inst.size;
		}

		void Update()
		{
			for (int i = 0; i < pageList.Count; i++)
			{
				pageList[i].Update();
			}

		}

		void LateUpdate()
		{
			// Dispatches ON_SCREEN_SIZE_CHANGED once per size change, with a null payload, after
			// the pages have updated this frame.
			if (lastRootSize != GRoot.inst.size)
			{
				lastRootSize = GRoot.inst.size;
				GlobalEvent.Instance.Dispatch(GlobalEvent.EventType.ON_SCREEN_SIZE_CHANGED, null);
			}
		}
		#endregion


        public void OpenARScene(System.Action showBackPage, bool cleanUI = true, PageComponentType arPageComType = PageComponentType.ARPage_Normal)
        {
            // Without camera permission, a prompt leading to the settings view is shown and
            // nothing else happens.
            if (!PTUniInterface.HasCameraPermission())
            {
                PTUniInterface.GotoCameraPermissionSettingView("未打开摄像头权限", "立即前往", "暂不打开");
                return;
            }

            UnityCallMobel.SetStatusBarHidden(true);
            //Fade in
            FadeSwitch(null);
		
            //clean UI
            if (cleanUI)
            {
                // Disposing every page empties pageList, so CreatePage below builds a fresh ARPage
                // instead of returning an old one.
                Dispose();
                FairyGUIUtils.RemoveAllPackagesExcept(true ,new string[] { "Common", "TalnoDex", "ARShow" });
            }
            //scream orientation
            ScreenAdaptive.SetScreenOrientation(ScreenAdaptive.eScreenOriType.AutoRotation);

            //init ar page
            ARPage page = CreatePage<ARPage>("ARShow", "ARPage", PageShowType.Normal);
            // The component is switched in before Show, so it exists when the page's OnShow runs;
            // onBackPage is assigned after Show.
            page.SwitchComponent(arPageComType);
            page.Show();
            page.onBackPage = showBackPage;
           
        }

        public void CloseARScene()
        {
            RemovePage<ARPage>();
            //back to normal screen
            ScreenAdaptive.SetScreenOrientation(ScreenAdaptive.eScreenOriType.Portrait_Lock);
            FadeSwitch(null);

            //close AR Scene
            SingletonComponent<VuforiaARHandler>.Instance.CloseScene();
            UnityCallMobel.SetStatusBarHidden(false);
        }

        void OnApplicationPause(bool pause)
        {
            // Only when a message URL is selected: the message page's web view is hidden while the
            // app is paused and reopened on the same URL on resume.
            MsgPage msgPage = GetPage<MsgPage>();
            if (msgPage != null && !string.IsNullOrEmpty(msgPage.CurSelectedMsgUrl))
            {
                if (pause)
                {
                    Debug.Log("OnApplicationPause");
                    msgPage.HideWebView();
                }
                else
                {
                    msgPage.ShowWebView(msgPage.CurSelectedMsgUrl);
                }
            }
            
        }
    }
}

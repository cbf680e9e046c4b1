/*
 * Base class for the pages that PageMgr creates and keeps. It holds the page's FairyGUI root
 * component and tracks whether the page is shown. It wraps show, hide and dispose around virtual
 * hooks that subclasses override. PageMgr assigns root and the naming fields and then calls Init;
 * after that, Show and Hide are each guarded by isShow so repeated calls do nothing. A page can
 * host one swappable PageComponent built by PageComponentFactory, and uses the shared
 * CoroutineHelper for coroutines and delayed calls because it is not a MonoBehaviour itself.
 */
using DG.Tweening;
using FairyGUI;
using UnityEngine;

namespace Mirenor.TalnoDex
{
    /// <summary>
    /// 每个页面基类
    /// </summary>
    public class BasePage
    {
        protected GComponent _rootCom;
        /// <summary>
        /// A second Show while shown, or a Hide while hidden, returns at once without calling any
        /// hook.
        /// </summary>
        protected bool isShow;

        /// <summary>
        /// Content Root
        /// </summary>
        public GComponent root
        {
            get
            {
                return _rootCom;
            }

            set
            {
                _rootCom = value;
            }
        }

        /// <summary>
        /// Dispose checks this so that a second Dispose call does nothing.
        /// </summary>
        public bool isDisposed
        {
            get
            {
                return _rootCom.displayObject.isDisposed;
            }
        }

        public PageShowType showType { get; set; }
        public string packageName { get; set; }
        public string resName { get; set; }

        protected GComponent parent
        {
            get
            {
                return _rootCom.parent;
            }
        }

        /// <summary>
        /// Page that was current when this one was last shown, taken from PageMgr.curPage in Show.
        /// </summary>
        public BasePage prePage { get; set; }

        /// <summary>
        /// Called once by PageMgr.CreatePage after root and the naming fields are set, and before
        /// the page is listed or shown; subclasses look up their child widgets here.
        /// </summary>
        public virtual void Init()
        {

        }

        /// <summary>
        /// Called every frame by PageMgr.Update for each listed page, whether it is shown or
        /// hidden.
        /// </summary>
        public virtual void Update()
        {

        }

        public void Show(params object[] args)
        {
            if (isShow)
            {
                return;
            }

            isShow = true;
            // The current page is read before it is replaced, so prePage holds the previous page
            // rather than this one.
            prePage = PageMgr.Instance.curPage;
            PageMgr.Instance.curPage = this;
            _rootCom.visible = true;
            showTweener = null;
            showType = PageShowType.Normal;

            switch (showType)
            {
                case PageShowType.Normal:
                    break;
                case PageShowType.FromRight:
                    _rootCom.SetXY(_rootCom.width, _rootCom.y);
                    showTweener = _rootCom.TweenMoveX(0, tweenTime);
                    showTweener.SetEase(Ease.InOutQuad);
                    break;
                case PageShowType.FromLeft:
                    _rootCom.SetXY(-_rootCom.width, _rootCom.y);
                    showTweener = _rootCom.TweenMoveX(0, tweenTime);
                    showTweener.SetEase(Ease.InOutQuad);
                    break;
            }

            // The hook is chosen by argument count: Show() or a null array reaches OnShow(), while
            // Show(5) reaches OnShow(params) with a one-element array.
            if (args != null && args.Length > 0)
            {
                OnShow(args);
            }
            else
            {
                OnShow();
            }
        }

        protected virtual void OnShow(params object[] args)
        {
        }

        protected virtual void OnShow()
        {
        }

        public void Hide()
        {
            if (!isShow)
            {
                return;
            }

            isShow = false;
            // OnHide runs while the root is still visible; the visibility change comes after it.
            OnHide();
            showTweener = null;
            showType = PageShowType.Normal;

            switch (showType)
            {
                case PageShowType.Normal:
                    _rootCom.visible = false;
                    break;
                case PageShowType.FromRight:
                    showTweener = _rootCom.TweenMoveX(_rootCom.width, tweenTime);
                    showTweener.SetEase(Ease.InOutQuad);
                    showTweener.OnComplete(() =>
                    {
                        _rootCom.visible = false;
                    });
                    break;
                case PageShowType.FromLeft:
                    showTweener = _rootCom.TweenMoveX(-_rootCom.width, tweenTime);
                    showTweener.SetEase(Ease.InOutQuad);
                    showTweener.OnComplete(() =>
                    {
                        _rootCom.visible = false;
                    });
                    break;
            }
        }

        protected virtual void OnHide()
        {
        }

        /// <summary>
        /// Teardown runs in a fixed order: the hosted component is destroyed, the page is hidden so
        /// OnHide runs, OnDispose runs, and the root is disposed last, or when a tween still held
        /// in showTweener completes.
        /// </summary>
        public void Dispose()
        {
            if (isDisposed)
            {
                return;
            }

            if (_curComponent != null)
            {
                _curComponent.Destroy();
                // Clearing the type lets a later SwitchComponent to this same type build a new
                // component instead of returning early.
                _curComponentType = PageComponentType.None;
            }

            Hide();
            OnDispose();
            if (showTweener == null)
            {
                _rootCom.Dispose();
            }
            else
            {
                //animation has not be played
                showTweener.OnComplete(() =>
                {
                    _rootCom.Dispose();
                });
            }

        }

        protected virtual void OnDispose()
        {
        }

        // 动画类型
        protected const float tweenTime = 0.3f;
        protected DG.Tweening.Tweener showTweener;

        // 在Page中可切换功能的组件
        protected PageComponentType _curComponentType;
        /// <summary>
        /// Component hosted in this page, or null when none is set or the factory returned null.
        /// </summary>
        protected PageComponent _curComponent;
        public PageComponent CurComponent { get { return _curComponent; } }

        /// <summary>
        /// 切换功能组件
        /// </summary>
        /// <param name="comType"></param>
        public void SwitchComponent(PageComponentType comType)
        {
            // Switching to the current type returns early, so the component is neither rebuilt nor
            // reset. For a new type, the old component is destroyed first. If the factory returns
            // null, as it does for None, the page has no component but keeps the new type.
            if (_curComponentType == comType)
            {
                return;
            }

            _curComponentType = comType;
            if (_curComponent != null)
            {
                _curComponent.Destroy();
            }
            _curComponent = PageComponentFactory.Create(_curComponentType);
            if (_curComponent == null)
            {
                return;
            }
            // Page must be set before Create, because Create parents the component's UI under
            // Page.root.
            _curComponent.Page = this;
            _curComponent.Create();
        }


        /// <summary>
        /// Runs on the shared CoroutineHelper, since a page has no MonoBehaviour to host
        /// coroutines.
        /// </summary>
        protected Coroutine StartCoroutine(System.Collections.IEnumerator routine)
        {
            return SingletonComponent<CoroutineHelper>.Instance.StartCoroutine(routine);
        }

        protected void StopCoroutine(Coroutine coroutine)
        {
            Debug.Log("StopCoroutine");
            SingletonComponent<CoroutineHelper>.Instance.StopCoroutine(coroutine);
        }

        protected void StopCoroutine(System.Collections.IEnumerator routine)
        {
            SingletonComponent<CoroutineHelper>.Instance.StopCoroutine(routine);
        }

        protected void StopCoroutine(string routineName)
        {
            SingletonComponent<CoroutineHelper>.Instance.StopCoroutine(routineName);
        }

        #region Component delay invoke
        //延迟执行 
        public void InvokeFunc(System.Action func, float time)
        {
            SingletonComponent<CoroutineHelper>.Instance.DelayInvoke(func, time);
        }
        #endregion

    }
}

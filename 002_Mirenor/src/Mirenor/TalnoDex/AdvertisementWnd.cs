/*
 * Decides at startup whether to show the cached advertisement over the main page, and runs the ad
 * window itself. The image loads from the local file saved by AdvertisementData. A skip button
 * closes the window and shows a countdown. Closing removes the window and shows MainPage again. A
 * coroutine counts down and closes the window unless disposal clears its flag first.
 */
using System.Collections;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.Http;
using DG.Tweening;

using UnityEngine;
using UnityEngine.SceneManagement;
using FairyGUI;

namespace Mirenor.TalnoDex
{   
    public class AdvertisementWnd: BasePage
    {
        float durationTime = 10f;
        private CustomGLoader advertisementImageLoader;
        private GButton jumpBtn;
		/// <summary>
		/// Cleared in OnDispose so a countdown still running stops instead of calling CloseWnd for
		/// a page already removed.
		/// </summary>
		private bool isInCorountine = false;
		private bool adsImageIsLoaded = false;

        
        public AdvertisementWnd()
        {                    
        }
        
		public static void OpenWnd(){            
            PageMgr.Instance.ShowPage<MainPage>("TalnoDex", "MainPage", PageShowType.Normal);
			// MainPage is shown first in every branch. The ad window is shown over it only when a
			// passport is cached and the ad file exists; otherwise first runs get the intro page.
			if (Mirenor.Passport.PassportDataMgr.Instance.Cached)
			{
            	if (Singleton<AdvertisementData>.Instance.ExistAdsCache())
            	{
                	PageMgr.Instance.ShowPage<AdvertisementWnd>("ARParadise", "AdvertisementWnd", PageShowType.Normal);
            	}
            	else
            	{
                	PageMgr.Instance.ShowPage<MainPage>("TalnoDex", "MainPage", PageShowType.Normal);
            	}
			}
			else
			{
				if (IntroPage.IsIntroPageShowed() == false) {
					PageMgr.Instance.FadeSwitch(null);
					PageMgr.Instance.ShowPage<IntroPage>("IntroPage", "IntroPageCN", PageShowType.Normal);	
				}
				else
				{
					PageMgr.Instance.ShowPage<MainPage>("TalnoDex", "MainPage", PageShowType.Normal);
				}
			}
		}

		public static void CloseWnd()
		{
		    PageMgr.Instance.RemovePage<AdvertisementWnd>();
            PageMgr.Instance.ShowPage<MainPage>("TalnoDex", "MainPage", PageShowType.Normal);
		}
        
        public override void Init()
        {
            base.Init();
			jumpBtn = _rootCom.GetChild("jumpBtn").asButton;
			jumpBtn.onClick.Add(CloseWnd);
            advertisementImageLoader = _rootCom.GetChild("ads_image").asLoader as CustomGLoader;
            _rootCom.sortingOrder = 101;
			ShowAdsImage();
        }

        void ShowAdsImage()
        {
            advertisementImageLoader.loadType = GLoaderType.LocalBytes;
            // GetAdsImageUrl gives a path only when the cache exists, and OpenWnd shows this
            // window only in that case.
            advertisementImageLoader.url = "file://"+Singleton<AdvertisementData>.Instance.GetAdsImageUrl();
        }

		IEnumerator closeSelf()
		{
			isInCorountine = true;
			// With durationTime 10, i runs from 0 to 10, giving eleven ticks that show 10 down to
			// 0 one second apart, so the window closes after about eleven seconds.
			for(int i=0; i<=durationTime; ++i){
				if (!isInCorountine)
				{
					yield break;
				}
				jumpBtn.title = string.Format(LocalLanguage.SKIP, durationTime - i);
				yield return new WaitForSeconds(1f);
			}
			// Checked again after the last wait, because disposal can happen during it.
			if (!isInCorountine)
			{
				yield break;
			}
			CloseWnd();
		}

		protected override void OnShow()
		{
			base.OnShow();
			StartCoroutine(closeSelf());
		}

		protected override void OnDispose()
		{
			isInCorountine = false;
			base.OnDispose();
		}
    }
}

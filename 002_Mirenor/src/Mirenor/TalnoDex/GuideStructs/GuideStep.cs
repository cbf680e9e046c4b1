/*
 * Runs one step of an in-app guide described by a GuideStepSD config, for either a FairyGUI
 * component or a UGUI RectTransform target. A Start overload records the target and completion
 * callback. Enter then shows a fresh GuidePage, optionally lifts the target above a dimming mask,
 * attaches a pointing hand, and plays the step's animation and audio. When those finish, and after
 * an optional DelayTm wait, the step becomes End and fires the callback; for AutoNext steps it
 * also asks GuideManager to run the queue's next step with the same kind of target. Exit tears
 * down the page and masks, and flags any pending delay so it does not complete the step.
 */
using Mirenor.TalnoDex;
using FairyGUI;
using UnityEngine;
using System;
using UnityEngine.UI;
using RalviTor.Core;
using Mirenor.TalnoDex.Http;
using Mirenor.TalnoDex.Hssd;
using Mirenor.Passport;

namespace Mirenor.TalnoDex.GuideStructs
{
    public class GuideStep
    {
        public string name;
        /// <summary>
        /// Lifecycle state: InActive steps can be started and End steps count as finished. After
        /// the constructor, only Enter's completion path, MarkEnd and the MoveNextAble setter
        /// change it.
        /// </summary>
        public GuideStepStatues statues;
        private GuideStepSD config;
        private GuideQueue quene;
		private System.Action StepFinishedCallBack;


		private GComponent targetObject;
		/// <summary>
		/// Parent the FairyGUI target was removed from while masked, so UnMaskFariyGUI can put it
		/// back.
		/// </summary>
		private GComponent targetObjectParent;
		private Canvas rootCanvasUGUI;
		private RectTransform targetObjectUGUI;
		private Transform targetObjectParentUGUI;
		/// <summary>
		/// Camera depth saved before MaskUGUI raises it to 103, and restored in UnMaskUGUI.
		/// </summary>
		private float olddepth;

		/// <summary>
		/// Overlay canvas GameObject built by MaskUGUI and destroyed by UnMaskUGUI.
		/// </summary>
		private GameObject tmpUGUI;


        /// <summary>
        /// Every step starts InActive. Its name comes from the config's GuideId and is what
        /// GuideManager receives when the queue advances to this step.
        /// </summary>
        public GuideStep(GuideStepSD conf,GuideQueue Quene)
        {
            config = conf;
			name = conf.GuideId;
            quene = Quene;
			statues = GuideStepStatues.InActive;
        }	
     
        
        public bool RepeatAble
        {
            get {
                return config.RepeatSelf;
            }
        }

        /// <summary>
        /// Setting true marks the step End. Setting false returns it to InActive, which makes
        /// DoAble true again so the step can be restarted.
        /// </summary>
        public bool MoveNextAble
        {
            get
            {
                return statues == GuideStepStatues.End;
            }
			set
			{
				statues = value?GuideStepStatues.End:GuideStepStatues.InActive;
			}
        }

        public bool DoAble
        {
            get
            {
                return (statues == GuideStepStatues.InActive);
            }
        }


		public void MarkEnd(){
			statues = GuideStepStatues.End;
		}

		/// <summary>
		/// Ignored unless the step is InActive, so calling Start again while the step runs or after
		/// it ended does nothing.
		/// </summary>
		public void Start(GComponent target,System.Action onFinishStep)
        {
            if (DoAble)
            {
				StepFinishedCallBack = onFinishStep;
				targetObject = target;
				Enter();
            }
        }


		/// <summary>
		/// UGUI variant. MaskUGUI uses rootCanvas to size and configure the overlay, so it must be
		/// non-null whenever UseMask is set.
		/// </summary>
		public void Start(RectTransform targetUGUI,Canvas rootCanvas,System.Action onFinishStep)
		{
			if (DoAble)
			{
				StepFinishedCallBack = onFinishStep;
				targetObjectUGUI = targetUGUI;
				rootCanvasUGUI = rootCanvas;
				Enter();
			}
		}


		public bool IsAutoNextStep
		{
			get
			{
				// A null config reads as false instead of throwing.
				return config!=null && config.AutoNext;
			}
		}
		private void Enter()
		{
			if (statues == GuideStepStatues.InActive)
			{
				GuidePage page = null;


				// Any GuidePage already open is hidden first, so the new one is shown with this
				// step's config.
				PageMgr.Instance.HidePage<GuidePage>();
                if (targetObject == null)
				    page = PageMgr.Instance.ShowPage<GuidePage>("TalnoDex", "GuidePage", PageShowType.Normal, config);
                else
                    page = PageMgr.Instance.ShowPage<GuidePage>("TalnoDex", "GuidePage", PageShowType.Normal, config);
				// MaskFariyGUI needs the page's root to host the target, and MaskUGUI hides the
				// page's own mask once the UGUI overlay takes over.
				if (config.UseMask)
				{
					MaskFariyGUI(page);
					MaskUGUI();
				}

				page.HandTargetFGUI(targetObject);
				// Does nothing unless UseHand is set and a UGUI target was passed in.
				HandTargetUGUI();

				if (!string.IsNullOrEmpty(config.AniName))
				{
					// Resources.Load returns null when the prefab is missing. DoAniProcess then
					// falls back to audio only.
					aniprefab = Resources.Load<GameObject>(string.Format("GuideAni/{0}",config.AniName));
				}

				// The success flag is not used, so any completion continues the step. stoping is
				// cleared here, so only an Exit that arrives during the DelayTm wait below stops
				// completion.
				DoAniProcess((success)=>{
					stoping = false;

					if (config.DelayTm > 0)
					{
						SingletonComponent<CoroutineHelper>.Instance.DelayInvoke(() =>
						{
							// Exit ran during the wait: the flag is consumed and the step is left
							// unfinished.
							if (stoping)
							{
								stoping = false;
								return;
							}
							statues = GuideStepStatues.End;

							if (StepFinishedCallBack != null)
							{
								StepFinishedCallBack();
							}
							// Chains to the next step with whichever target this step had:
							// FairyGUI first, then UGUI, else none.
							if (config.AutoNext && quene.HaveNextStep)
							{
                                if (targetObject != null)
                                    SingletonComponent<GuideManager>.Instance.DoGuide(quene._queuesSd.Name, quene.NextStep.name, targetObject);
                                else if(targetObjectUGUI!=null)
                                    SingletonComponent<GuideManager>.Instance.DoGuideUGUI(quene._queuesSd.Name, quene.NextStep.name, targetObjectUGUI, rootCanvasUGUI);
                                else
                                    SingletonComponent<GuideManager>.Instance.DoGuide(quene._queuesSd.Name, quene.NextStep.name);
							}

						}, (float)config.DelayTm);
					}
					else
					{
						// Same completion path as the delayed branch, run at once when DelayTm is
						// zero or negative.
						statues = GuideStepStatues.End;

						if (StepFinishedCallBack != null)
						{
							StepFinishedCallBack();
						}
						if (config.AutoNext && quene.HaveNextStep)
						{
                            if (targetObject != null)
                                SingletonComponent<GuideManager>.Instance.DoGuide(quene._queuesSd.Name, quene.NextStep.name, targetObject);
                            else if (targetObjectUGUI != null)
                                SingletonComponent<GuideManager>.Instance.DoGuideUGUI(quene._queuesSd.Name, quene.NextStep.name, targetObjectUGUI, rootCanvasUGUI);
                            else
                                SingletonComponent<GuideManager>.Instance.DoGuide(quene._queuesSd.Name, quene.NextStep.name);
						}
					}
				});
				
			}
		}


		/// <summary>
		/// Plays the step's voice clip through AudioManager and reports completion through the
		/// callback. With no AudioName it reports true at once, or does nothing when the callback
		/// is null.
		/// </summary>
		private void DoAudioProcess(System.Action<bool> callback)
		{
			if (!string.IsNullOrEmpty(config.AudioName)) {
				SingletonComponent<AudioManager>.Instance.PlaySoundCallBack("audio_photostudio", config.AudioName, 1, callback);
			} else if(callback!=null) {
				callback(true);	
			}
		}		


		private GameObject aniprefab;
		/// <summary>
		/// Decides what signals the end of the step's media. A non-looping animation ends the step
		/// when it finishes, and the audio plays alongside with its result ignored. With a looping
		/// animation, no animation or no page, the audio is the signal, and only a successful audio
		/// end calls back.
		/// </summary>
		private void DoAniProcess(Action<bool> callback){
			if (!string.IsNullOrEmpty(config.Ani_in) && aniprefab != null)
			{
				GuidePage page = PageMgr.Instance.GetPage<GuidePage>();
				if (page != null)
				{
					if (!config.Ani_loop)
					{
						page.PlayAnimation(aniprefab, config.Ani_in, config.Ani_loop, () => {
							if (callback != null)
								callback(true);
						});
						DoAudioProcess(null);
					}
					else
					{
						page.PlayAnimation(aniprefab, config.Ani_in, config.Ani_loop, null);
						DoAudioProcess((audiosuccess) =>
						{
							if (audiosuccess)
							{
								callback(false);
							}
						});
					}
				}
				else
				{
					DoAudioProcess((audiosuccess) =>
					{
						if (audiosuccess)
						{
							callback(false);
						}
					});
				}

			}
			else
			{
				DoAudioProcess((audiosuccess) =>
				{
					if (audiosuccess)
					{
						callback(false);
					}
				});
			}
		}

        public void Exit()
        {
			// Set before StopAllSound so a pending DelayInvoke from Enter returns without ending
			// the step.
			stoping = true;
            SingletonComponent<AudioManager>.Instance.StopAllSound();
    
            PageMgr.Instance.HidePage<GuidePage>();
			UnMaskFariyGUI();
			UnMaskUGUI();
        }

		private bool stoping = false;


		#region FGUI 遮罩处理
		/// <summary>
		/// 整理显示层级
		/// </summary>
		/// <param name="page"></param>
		private void MaskFariyGUI(GuidePage page){
			if (targetObject != null && config.ShowTarget)
			{
				targetObjectParent = targetObject.parent;
				targetObject.RemoveFromParent();
				page.root.AddChild(targetObject);
			}
		}

		/// <summary>
		/// 还原显示层级
		/// </summary>
		private void UnMaskFariyGUI(){
			// Uses the same UseMask and ShowTarget conditions under which MaskFariyGUI moved the
			// target, so unmasked steps leave it where it is.
			if (targetObject != null && config.UseMask && config.ShowTarget)
			{
                targetObject.RemoveFromParent();
				if (targetObjectParent != null)
				{
					targetObjectParent.AddChild(targetObject);
				}
			}
			// Cleared in every case, so a second Exit leaves the component alone.
			targetObject = null;
		}
		#endregion


		#region UGUI 遮罩处理


		/// <summary>
		/// 整理显示层级
		/// </summary>
		private void MaskUGUI()
		{
			// Builds a separate overlay canvas. A 66% opaque black Image dims everything below it
			// and its GraphicRaycaster catches taps. CanvasScaler settings are copied from the
			// root canvas so the target keeps its size when reparented into the overlay.
			if (targetObjectUGUI != null)
			{
				targetObjectParentUGUI = targetObjectUGUI .parent;

				RectTransform rootCanvasRect = rootCanvasUGUI.transform.rectTransform();
				CanvasScaler rootScale = rootCanvasUGUI.GetComponent<CanvasScaler>();
				GameObject t = new GameObject();
				Canvas c = t.AddComponent<Canvas>();
				Image i = t.AddComponent<Image>();
				i.color = new Color(0, 0, 0, 0.66f);
				RectTransform r = t.transform.rectTransform();
				GraphicRaycaster rayCast = t.AddComponent<GraphicRaycaster>();
				if (rootScale != null)
				{
					CanvasScaler newScale = t.AddComponent<CanvasScaler>();
					newScale.uiScaleMode = rootScale.uiScaleMode;
					newScale.screenMatchMode = rootScale.screenMatchMode;
					newScale.referenceResolution = rootScale.referenceResolution;
					newScale.referencePixelsPerUnit = rootScale.referencePixelsPerUnit;
					newScale.scaleFactor = rootScale.scaleFactor;
					newScale.matchWidthOrHeight = rootScale.matchWidthOrHeight;
				}
				t.layer = rootCanvasUGUI.gameObject.layer;
				c.renderMode = rootCanvasUGUI.renderMode;
				c.worldCamera = rootCanvasUGUI.worldCamera;
				// The overlay sorts at 103 and the shared camera's depth is raised to 103. The old
				// depth is kept in olddepth for UnMaskUGUI.
				c.sortingOrder = 103;
				if (c.worldCamera != null)
				{
					olddepth = c.worldCamera.depth;
					c.worldCamera.depth = 103; 
				}
				r.sizeDelta = rootCanvasRect.sizeDelta;
				r.anchoredPosition = rootCanvasRect.anchoredPosition;
				tmpUGUI = t;
				if (config.ShowTarget)
				{
					targetObjectUGUI.SetParent(t.transform);
				}
				// FairyGUI input is turned off while the UGUI overlay is up, and the GuidePage's
				// own mask is hidden.
				Stage.inst.touchable = false;
				Stage.inst.touchChildren = false;

				GuidePage page = PageMgr.Instance.GetPage<GuidePage>();
				if (page != null)
				{
					page.HideMask();
				}
			}
		}

		/// <summary>
		/// 还原显示层级
		/// </summary>
		private void UnMaskUGUI()
		{
			// Reverses MaskUGUI: it restores the camera depth, destroys the overlay and any hand,
			// and turns FairyGUI input back on. targetObjectUGUI is cleared in every case.
			if (targetObjectUGUI != null)
			{
				if (targetObjectParentUGUI != null)
				{
					targetObjectUGUI.SetParent(targetObjectParentUGUI);
					if (targetObjectUGUI != null)
					{
						UnityEngine.Object.Destroy(targetObjectUGUI.gameObject);
					}
				}
				if (tmpUGUI!=null)
				{
					// Reads the camera from the overlay canvas, which MaskUGUI set to the root
					// canvas's camera.
					Camera cam = tmpUGUI.GetComponent<Canvas>().worldCamera;
					if (cam != null)
						cam.depth = olddepth;
					UnityEngine.Object.Destroy(tmpUGUI);
				}
				if (UGUIHand != null)
					UnityEngine.Object.Destroy(UGUIHand);
				Stage.inst.touchable = true;
				Stage.inst.touchChildren = true;
			}
			targetObjectUGUI = null;
		}
		#endregion

		GameObject UGUIHand;

		private void HandTargetUGUI(){
			// Instantiates Resources/GuideHand/hand as a child of the UGUI target with a reset
			// local transform, so it sits at the target's pivot and scale. It shares the target's
			// layer so the same camera draws it.
			if (config.UseHand && targetObjectUGUI!=null)
			{
				GameObject g = Resources.Load<GameObject>("GuideHand/hand");
				UGUIHand = UnityEngine.Object.Instantiate(g);
				UGUIHand.transform.SetParent(targetObjectUGUI);
				UGUIHand.transform.localScale = Vector3.one;
				UGUIHand.transform.localRotation = Quaternion.identity;
				UGUIHand.transform.localPosition = Vector3.zero;
				UGUIHand.transform.rectTransform().anchoredPosition = Vector3.zero;
				UGUIHand.layer = targetObjectUGUI.gameObject.layer;
			}
		}
    }
}

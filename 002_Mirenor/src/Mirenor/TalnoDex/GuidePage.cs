/*
 * Overlay page for one guide step, with a dark mask, a pointing hand and a Spine animation slot
 * drawn at sorting order 103. OnShow reads the step's GuideStepSD from its first argument,
 * HandTargetFGUI then moves the hand into a target component, and OnHide puts the hand back under
 * this page's root and destroys any animation object so the next step starts clean.
 */
using System;
using FairyGUI;
using Spine;
using Spine.Unity;
using UnityEngine;


namespace Mirenor.TalnoDex
{
    public class GuidePage : BasePage
    {
        private FairyGUI.GGraph mask;
        private FairyGUI.GComponent hand;
        private FairyGUI.GGraph anislot;

        public GuidePage() { }

        private Hssd.GuideStepSD config;
        SkeletonAnimation animationHandler;
        public override void Init()
        {
            root.sortingOrder = 103;
            mask = _rootCom.GetChild("blackMask").asGraph;
            hand = _rootCom.GetChild("hand").asCom;
            anislot = _rootCom.GetChild("animation").asGraph;
            mask.visible = false;
            hand.visible = false;
            anislot.visible = false;
        }


        protected override void OnShow(params object[] args)
        {
            if (args.Length > 0)
            {
                config = args[0] as Hssd.GuideStepSD;
                mask.visible = config.UseMask;
                if (config.UseHand)
                {
                    // Loops the hand's first transition forever (-1 times); the hand stays hidden
                    // until HandTargetFGUI shows it.
                    hand._transitions[0].Play(-1, 0f, null);
                }
                anislot.visible = false;
            }
        }

        /// <summary>
        /// Reparents the hand to the target at its origin only when the step uses a hand; a null
        /// target, no config or UseHand false just hides it.
        /// </summary>
        public void HandTargetFGUI(GComponent target)
        {
            if (target != null && config != null && config.UseHand)
            {
                hand.visible = config.UseHand;
                hand.RemoveFromParent();
                target.AddChild(hand);
                hand.position = Vector3.zero;
                return;
            }
            hand.visible = false;
        }

        /// <summary>
        /// The animation object is created only on the first call after the page was shown or
        /// hidden; later calls change just the name and loop flag. The completion callback is
        /// attached only at creation and only for a non-looping call, so callbacks passed later are
        /// ignored. The slot sits at half width and 70% height, e.g. (375, 700) on a 750x1000 root.
        /// </summary>
        public void PlayAnimation(GameObject go, string aniname, bool isloop, Action callback = null)
        {
            if (animationHandler == null)
            {
                GameObject obj = UnityEngine.Object.Instantiate(go);
                GoWrapper goWrapper = new GoWrapper(obj);
                anislot.SetNativeObject(goWrapper);
                anislot.position = new Vector3(_rootCom.width * 0.5f, _rootCom.height * 0.7f, 0);
                animationHandler = obj.GetComponent<SkeletonAnimation>();
                obj.SetActive(true);
                anislot.visible = true;
                if (!isloop)
                {
                    //非循环动画
                    animationHandler.state.Complete += (state, trackIndex, loopCount) =>
                      {
                          if (callback != null)
                          {
                              callback();
                          }
                      };

                }
            }
            animationHandler.loop = isloop;
            animationHandler.AnimationName = aniname;
        }

        public void HideMask()
        {
            mask.visible = false;
        }

        protected override void OnDispose()
        {

        }
        protected override void OnHide()
        {
            anislot.SetNativeObject(null);
            if (animationHandler != null)
            {
                GameObject.Destroy(animationHandler.gameObject);
                animationHandler = null;
            }


            mask.visible = false;
            hand.visible = false;
            hand.RemoveFromParent();
            root.AddChild(hand);
        }
    }
}

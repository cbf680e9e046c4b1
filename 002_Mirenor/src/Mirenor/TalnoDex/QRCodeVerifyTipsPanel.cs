/*
 * Two-choice page that reports the user's pick through SelectedEventCallback: false for free play,
 * true for verify. Neither handler closes the page, so the subscriber has to do that. A tap does
 * nothing when no callback is set.
 */
using System;
using FairyGUI;

namespace Mirenor.TalnoDex
{
    public class QRCodeVerifyTipsPanel : BasePage
    {
        public Action<bool> SelectedEventCallback;

        public override void Init()
        {
            base.Init();

            // The root is pinned to the top of the screen.
            _rootCom.y = 0;
            _rootCom.GetChild("free_play_btn").onClick.Add(FreePlayBtnEvent);
            _rootCom.GetChild("verify_btn").onClick.Add(VerifyBtnEvent);
        }

        private void FreePlayBtnEvent()
        {
            if (SelectedEventCallback != null)
            {
                SelectedEventCallback(false);
            }
        }

        private void VerifyBtnEvent()
        {
            if (SelectedEventCallback != null)
            {
                SelectedEventCallback(true);
            }
        }
    }
}

/*
 * Web-view page on H5WndBase whose overrides only call the base; with no getURL override it loads
 * the base default address.
 */
using UnityEngine;
using FairyGUI;

namespace Mirenor.TalnoDex
{   
    public class FirstGuideWnd: H5WndBase
    {
        
        public FirstGuideWnd()
        {                    
        }
        public override void Init()
        {
            base.Init();
        }
        
        private void OnBack()
        {

        }

        protected override void OnShow()
        {
            base.OnShow();
        }

        protected override void OnHide()
        {
            base.OnHide();
        }
    }
}

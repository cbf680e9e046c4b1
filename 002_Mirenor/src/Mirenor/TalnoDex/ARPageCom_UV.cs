/*
 * Base component for the UV scene: on creation it starts the AR handler's UV scene and exposes the
 * handler's current UV texture. It supplies no UI package of its own, so subclasses such as the
 * GetUV view provide one.
 */
using System.Collections.Generic;
using FairyGUI;
using Mirenor.TalnoDex.FairyGUIEx;
using UnityEngine;

namespace Mirenor.TalnoDex
{
    public class ARPageCom_UV : PageComponent
    {
        protected override KeyValuePair<string, string> PackageInfo
        {
            get
            {
                return new KeyValuePair<string, string>(null, null);
            }
        }

        public Texture2D uvTexture
        {
            get
            {
                // Fetched again on each access, so the value follows the handler's latest capture
                // and may be null.
                return VuforiaARHandler.Instance.UVCapture.GetUVTexture();
            }
        }

        protected override void OnCreate()
        {
            VuforiaARHandler.Instance.StartUVScene();                  
        }      

        protected override void OnDestroy()
        {
            
        }
    }
}

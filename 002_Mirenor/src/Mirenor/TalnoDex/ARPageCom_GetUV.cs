/*
 * UV-scene variant of the AR page component: when a model is recognised it shows a Get button, and
 * pressing that button passes the current UV texture to the capture page, hiding this page until
 * the capture page closes.
 */
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

namespace Mirenor.TalnoDex
{
    public class ARPageCom_GetUV : ARPageCom_UV, IARScanListener
    {
        protected override KeyValuePair<string, string> PackageInfo
        {
            get
            {
                return new KeyValuePair<string, string>("ARShow", "arpage_uv");
            }
        }
        private GButton _btnGet;

        protected override void OnCreate()
        {
            // The button is wired before base.OnCreate, which starts the UV scene.
            _btnGet = _rootCom.GetChild("button_get_uv").asButton;
            _btnGet.onClick.Set(OnClickGetUV);

            base.OnCreate();        
        }

        void OnClickGetUV()
        {         
            // The texture is read from the AR handler on each access; while it is null the press
            // only logs.
            if (uvTexture != null)
            {
                this.Page.Hide();               
                // The callback brings this page back when the capture page closes.
                CapturePage.ShowUVCapture(uvTexture, () =>
                {
                    this.Page.Show();
                });
            }
            else
            {
                Debug.Log("======uv get texture null------=========");
            }
        }

        public void OnARScanModel(bool scanned)
        {
            _btnGet.visible = scanned;
        }      
    }
}

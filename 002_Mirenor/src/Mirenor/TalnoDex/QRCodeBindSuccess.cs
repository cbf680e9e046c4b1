/*
 * Shows the bind-success popup. SetFreeGoodsInfo either fills the free goods line or hides it.
 * Tapping the shade or pressing back runs CloseEventCallback, if one is set, and then removes the
 * page; the back key is registered only while the page is shown.
 */
using System;
using FairyGUI;
using Mirenor.TalnoDex;
using RalviTor.AssetBundles;
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.TalnoDex
{
    public class QRCodeBindSuccess : BasePage
    {
        public System.Action CloseEventCallback = null;
        public QRCodeBindSuccess() { }

        public override void Init()
        {
            base.Init();
            _rootCom.GetChild("event_shade").onClick.Add(OnBack);
        }

        public void SetFreeGoodsInfo(string freeGoodsInfo)
        {
            // A null or empty text hides the label instead of formatting it.
            if (!string.IsNullOrEmpty(freeGoodsInfo))
                _rootCom.GetChild("free_goods").asTextField.text = string.Format(LocalLanguage.QRCODE_FREE_GOODS_TIPS, freeGoodsInfo);
            else
                _rootCom.GetChild("free_goods").visible = false;
        }

        private void OnBack()
        {
            if (CloseEventCallback != null)
                CloseEventCallback();
            PageMgr.Instance.RemovePage<QRCodeBindSuccess>();
        }

        protected override void OnShow()
        {
            Utils.RegisterBackKeyListener(this, OnBack);
        }

        protected override void OnHide()
        {
            Utils.UnRegisterBackKeyListener(this);
        }
    }
}

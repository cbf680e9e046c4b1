/*
 * Shows a confirm dialog about binding another device. SetRemainBindDevice formats the remaining
 * count into the remain_device_num label. Cancel reports false and confirm reports true through
 * SelectedEventCallback; when no callback is set, the buttons do nothing, and the panel never
 * closes itself.
 */
using System;
using FairyGUI;
using Mirenor.TalnoDex;
using RalviTor.AssetBundles;
using UnityEngine;
using UnityEngine.UI;

namespace Mirenor.TalnoDex
{
    public class QRCodeBindDeviceTipsPanel : BasePage
    {
        public Action<bool> SelectedEventCallback = null;
        public QRCodeBindDeviceTipsPanel() { }

        public override void Init()
        {
            base.Init();
            _rootCom.GetChild("cancel_btn").onClick.Add(CancelBtnEvent);
            _rootCom.GetChild("confirm_btn").onClick.Add(ConfirmBtnEvent);
        }

        public void SetRemainBindDevice(int num)
        {
            string remainString = string.Format(LocalLanguage.REMAIN_BIND_DEVICE_NUM, num);
            _rootCom.GetChild("remain_device_num").asTextField.text = remainString;

        }

        private void CancelBtnEvent()
        {
            if (SelectedEventCallback != null)
                SelectedEventCallback(false);
        }

        private void ConfirmBtnEvent()
        {
            if (SelectedEventCallback != null)
                SelectedEventCallback(true);
        }

    }
}

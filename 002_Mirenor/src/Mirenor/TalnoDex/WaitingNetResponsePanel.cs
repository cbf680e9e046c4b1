/*
 * Drives one FairyGUI dialog in three modes. It shows a spinning loading image while a connection
 * is pending, a single confirm button, or a restore button with a cancel button. An Init method
 * picks the mode. Create then binds the child widgets of _rootCom, rewires the button handlers and
 * sets what is visible. Each button runs its stored callback, if there is one, and then removes
 * the page through PageMgr.
 */
namespace Mirenor.TalnoDex
{
    using FairyGUI;
    using System;
    using UnityEngine;

    public class WaitingNetResponsePanel : BasePage
    {
        public FairyGUI.GImage LoadingImage;
        [HideInInspector]
        public FairyGUI.GTextField TipTitle;
        public GButton RestoreBtn;
        public GButton CancelBtn;
        public GButton ConfirmBtn;
        private Action cancelCallback;
        private Action confirmCallback;
        private Action restoreCallback;

        private void Close()
        {
            PageMgr.Instance.RemovePage(this);
        }

        private void Create(ShowType type, string tips, Action confirm, Action restore)
        {
            this.confirmCallback = confirm;
            this.restoreCallback = restore;
            this.RestoreBtn = this._rootCom.GetChild("restore_btn").asButton;
            this.CancelBtn = this._rootCom.GetChild("cancel_btn").asButton;
            this.ConfirmBtn = this._rootCom.GetChild("confirm_btn").asButton;
            this.LoadingImage = this._rootCom.GetChild("loading_image").asImage;
            this.TipTitle = this._rootCom.GetChild("tips_title").asTextField;
            // Existing listeners are cleared before each add. Without this, calling Init again on
            // the same page would stack handlers, and one click would run a callback more than
            // once.
            this.RestoreBtn.RemoveEventListeners();
            this.RestoreBtn.onClick.Add(new EventCallback0(this.RestoreBtnEvent));
            this.CancelBtn.RemoveEventListeners();
            this.CancelBtn.onClick.Add(new EventCallback0(this.CancelBtnEvent));
            this.ConfirmBtn.RemoveEventListeners();
            this.ConfirmBtn.onClick.Add(new EventCallback0(this.ConfirmBtnEvent));
            // The mode is saved so that callers can read which layout is showing.
            this.CurShowType = type;
            this.ShowUIByType(type, tips);
        }

        public void InitToConnectPanel(string tips)
        {
            this.Create(ShowType.Connect, tips, null, null);
        }

        public void InitToNormalConfirmPanel(string tips, Action confirm = null)
        {
            // In this mode only the confirm button is visible, so confirming is the only way to
            // close the dialog from the UI.
            this.Create(ShowType.Confirm, tips, confirm, null);
        }

        public void InitToRestoreConfirmPanel(string tips, Action restore)
        {
            this.Create(ShowType.Restore, tips, null, restore);
        }

        private void ShowUIByType(ShowType type, string tips)
        {
            switch (type)
            {
                case ShowType.Restore:
                    this.ConfirmBtn.visible = false;
                    this.RestoreBtn.visible = true;
                    this.CancelBtn.visible = true;
                    this.LoadingImage.visible = false;
                    break;

                case ShowType.Confirm:
                    this.ConfirmBtn.visible = true;
                    this.RestoreBtn.visible = false;
                    this.CancelBtn.visible = false;
                    this.LoadingImage.visible = false;
                    break;

                // No button is visible in this mode, so the dialog gives the user no way to close
                // it.
                case ShowType.Connect:
                    this.ConfirmBtn.visible = false;
                    this.RestoreBtn.visible = false;
                    this.CancelBtn.visible = false;
                    this.LoadingImage.visible = true;
                    break;
            }
            this.TipTitle.text = tips;
        }

        /// <summary>
        /// Changes only the text. The mode and the visible buttons stay as they were.
        /// </summary>
        public void UpdateTipText(string tips)
        {
            this.TipTitle.text = tips;
        }

        /// <summary>
        /// Turns the loading image 4 degrees each frame while it is visible. The null check covers
        /// frames before Create has bound the widgets.
        /// </summary>
        public override void Update()
        {
            if ((this.LoadingImage != null) && this.LoadingImage.visible)
            {
                this.LoadingImage.rotation += 4f;
            }
        }

        public void RestoreBtnEvent()
        {
            // The callback runs before Close, so it executes while the page is still registered
            // with PageMgr.
            if (this.restoreCallback != null)
            {
                this.restoreCallback();
            }
            this.Close();
        }

        public void ConfirmBtnEvent()
        {
            if (this.confirmCallback != null)
            {
                this.confirmCallback();
            }
            this.Close();
        }

        public void CancelBtnEvent()
        {
            this.Close();
        }

        public ShowType CurShowType { get; private set; }

        public enum ShowType
        {
            Restore,
            Confirm,
            Connect
        }
    }
}

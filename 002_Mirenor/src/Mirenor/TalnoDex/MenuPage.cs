/*
 * Shows the account menu: nickname and avatar from the passport data, plus buttons for settings
 * and printing and, except on Paibot devices, for orders, after-sale and address. Each button
 * hides this page before opening its target. OnShow registers the back key and OnHide unregisters
 * it; OnHide also shows MainPage, so any hide brings the main page back.
 */
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.Passport;
using Mirenor;

namespace Mirenor.TalnoDex
{
    public class MenuPage : BasePage
    {
        public MenuPage() { }

        public override void Init()
        {
            var title = _rootCom.GetChild("title").asCom;
            title.GetChild("backBtn").asButton.visible = false;
            title.GetChild("closeBtn").asButton.onClick.Add(OnBack);

            GButton btn_print = _rootCom.GetChild("btn_print").asButton;
            btn_print.onClick.Add(OnShowPrint);

            // On Paibot the three shop buttons are hidden, and the print button moves up into the
            // order button's slot.
            if (Utils.IsPaibot())
            {
                GButton order = _rootCom.GetChild("btn_order").asButton;
                order.visible = false;
                _rootCom.GetChild("btn_aftersale").asButton.visible = false;
                _rootCom.GetChild("btn_address").asButton.visible = false;
                btn_print.y = order.y;
            }
            else
            {
                _rootCom.GetChild("btn_order").asButton.onClick.Add(OnOrder);
                _rootCom.GetChild("btn_aftersale").asButton.onClick.Add(OnAfterSale);
                _rootCom.GetChild("btn_address").asButton.onClick.Add(OnAddress);
            }
            _rootCom.GetChild("configBtn").asButton.onClick.Add(OnConfigBtn);
        }

        protected override void OnShow()
        {

            GComponent accountItem = _rootCom.GetChild("item_account").asCom;
            // Reads Data without a Cached check. MainPage's menu entry opens this page only after
            // confirming a non-temporary cached passport.
            accountItem.GetChild("text_account").asTextField.text = PassportDataMgr.Instance.Data.Nickname;
            ((CustomGLoader)accountItem.GetChild("texture_account").asLoader).SetTexture2D(PassportDataMgr.Instance.AvatarImage);

            accountItem.GetChild("rewardTf").visible = false;

            AdaptPaibotUI();
            Utils.RegisterBackKeyListener(this, OnBack);
        }

        private void AdaptPaibotUI()
        {
        }

        protected override void OnHide()
        {
            PageMgr.Instance.ShowPage<MainPage>("TalnoDex", "MainPage");
            Utils.UnRegisterBackKeyListener(this);
        }

        /// <summary>
        /// 返回主页面
        /// </summary>
        private void OnBack()
        {
            Hide();
            // Shows MainPage again after Hide, whose OnHide has already shown it by package and
            // resource name.
            PageMgr.Instance.ShowPage<MainPage>();
        }

        private void OnConfigBtn()
        {
            Hide();
            PageMgr.Instance.ShowPage<AccountPage>("TalnoDex", "AccountPage");
        }

        /// <summary>
        /// 显示订单页
        /// </summary>
        private void OnOrder()
        {
            Hide();
            // All three shop buttons open LaunchWnd, and only the trailing argument differs: 0
            // here, 1 for after-sale and 2 for address.
            PageMgr.Instance.ShowPage<LaunchWnd>("ARParadise", "LaunchWnd",PageShowType.Normal,0);
        }

        private void OnAfterSale()
        {
            Hide();
            PageMgr.Instance.ShowPage<LaunchWnd>("ARParadise", "LaunchWnd", PageShowType.Normal, 1);
        }

        private void OnAddress()
        {
            Hide();
            PageMgr.Instance.ShowPage<LaunchWnd>("ARParadise", "LaunchWnd", PageShowType.Normal, 2);
        }

        private void OnShowPrint()
        {
            Hide();
            PageMgr.Instance.ShowPage<PrintPage>("TalnoDex", "PrintPage");
        }
    }
}

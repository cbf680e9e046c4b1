/*
 * Drives the account screen: profile name and avatar, daily sign-in state, reward score, password
 * change, logout, and handling of product-list responses for restoring purchases. Init wires the
 * buttons once. OnShow refreshes the profile, sign-in state and score each time the page appears,
 * and registers a GetProductsInfo listener and the back key; OnHide removes both. Score requests
 * go through RequestScore, guarded by _isRequesting, and a sign-in chains into a fresh score
 * request. A root controller switches between the main list (0) and the score-info sub-view (1).
 */
using System.Collections.Generic;
using FairyGUI;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.I18n;
using LitJson;
using Mirenor.TalnoDex.Http;
using Mirenor.Passport;
using Mirenor.TalnoDex.IAP;

namespace Mirenor.TalnoDex
{
    public class AccountPage : BasePage
    {
        Controller _controller;
        /// <summary>
        /// Set while a score request is in flight; RequestScore drops new calls until the response
        /// callback clears it.
        /// </summary>
        bool _isRequesting = false;

        GComponent _topCom;
        GComponent _accountCom;
        GComponent _signInCom;
        /// <summary>
        /// This label is shown instead of the sign-in button once the sign-in task is done;
        /// SetSignState makes the two mutually exclusive.
        /// </summary>
        GComponent _singnedCom;

        public override void Init()
        {
            _controller = _rootCom.GetController("controller");

            var panel = _rootCom.GetChild("info_account").asCom;
            _accountCom = panel;

            _topCom = _rootCom.GetChild("top").asCom;
            FairyGUIUtils.UpdateTopLabel(_topCom, LocalLanguage.Title_AccoutPage);

            _signInCom = _accountCom.GetChild("btn_signIn").asCom;
            _signInCom.onClick.Add(this.OnClickSign);
            _singnedCom = _accountCom.GetChild("text_signed").asCom;
            _accountCom.GetChild("item_changePwd").onClick.Add(this.OnClickChangePwd);
            _accountCom.GetChild("button_logout").onClick.Add(this.OnClickLogout);
            _accountCom.GetChild("item_about").onClick.Add(OnItemAboutPage);
            _accountCom.GetChild("item_rewards").onClick.Add(OnClickRewards);

            _topCom.GetChild("button_back").onClick.Add(OnBack);

            InitRecoverIAPBtn();
        }

        void OnItemAboutPage()
        {
            Hide();
            PageMgr.Instance.ShowPage<AboutPage>(PageModule.TalnoDex, "AboutPage");
        }

        void EnVersionAdapt()
        {
            // Hides the sign-in button, the signed label and the rewards row, then moves the
            // change-password row into the rewards row's slot.
            _singnedCom.visible = false;
            _signInCom.visible = false;
            GComponent rewards = _accountCom.GetChild("item_rewards").asCom;
            rewards.visible = false;
            _accountCom.GetChild("item_changePwd").y = rewards.y;
        }

        void InitRecoverIAPBtn()
        {
            // The restore-purchases row is hidden and the change-password row takes its y, so no
            // gap is left; the divider line below is hidden too.
            GButton recoverIAPBtn = _accountCom.GetChild("item_recoverIap").asButton;
            recoverIAPBtn.visible = false;
            _accountCom.GetChild("item_changePwd").y = recoverIAPBtn.y;

            _accountCom.GetChild("part_line").visible = false;
        }

        protected override void OnShow()
        {
            var accountPart = _accountCom.GetChild("item_account").asCom;
            accountPart.GetChild("text_account").asTextField.text = PassportDataMgr.Instance.Data.Nickname;
            (accountPart.GetChild("texture_account").asLoader as CustomGLoader).SetTexture2D(PassportDataMgr.Instance.AvatarImage);

            // The task object is used before its data arrives; SetSignState reads only IsDone from
            // it.
            var task = Singleton<TaskManager>.Instance.getSignInTask();

            SetSignState(task);

            //只要这个签到任务对象没有数据，就去请求任务列表
            if (task.Info == null && UnityEngine.Application.internetReachability != UnityEngine.NetworkReachability.NotReachable)
                Singleton<TaskManager>.Instance.RequestTaskList(1, () =>
                 {
                     // Re-reads the task from TaskManager after the list arrives instead of
                     // reusing the earlier reference.
                     SetSignState(Singleton<TaskManager>.Instance.getSignInTask());
                 });

            // Must be matched by the RemoveListener in OnHide, or a hidden page would keep
            // handling product events.
            GlobalEvent.Instance.AddListener(Event_Id.GetProductsInfo, GoodsListRsp, EPriority.Low);

            GComponent rewards = _accountCom.GetChild("item_rewards").asCom;
            GTextField scoreText = rewards.GetChild("text_number").asTextField;
            // The score stays hidden until RequestScore succeeds, so the number from the previous
            // visit is not shown.
            scoreText.visible = false;
            RequestScore();

            Utils.RegisterBackKeyListener(this, OnBack);
        }

        /// <summary>
        /// Repeats the profile refresh at the start of OnShow; it is public so name and avatar can
        /// be updated without showing the page again.
        /// </summary>
        public void RefreshAccoutInfo()
        {
            var accountPart = _accountCom.GetChild("item_account").asCom;
            accountPart.GetChild("text_account").asTextField.text = PassportDataMgr.Instance.Data.Nickname;
            (accountPart.GetChild("texture_account").asLoader as CustomGLoader).SetTexture2D(PassportDataMgr.Instance.AvatarImage);
        }

        void SetSignState(Task signInTask)
        {
            _signInCom.visible = !signInTask.IsDone;
            _singnedCom.visible = signInTask.IsDone;
        }

        protected override void OnHide()
        {
            base.OnHide();
            GlobalEvent.Instance.RemoveListener(Event_Id.GetProductsInfo, GoodsListRsp);

            Utils.UnRegisterBackKeyListener(this);
        }

        public void RequestScore()
        {
            if (_isRequesting)
                return;
            _isRequesting = true;

            // ResultVerify returns an error string that is empty on success; data.score is then
            // written to the rewards row and shown. A missing data field or an error is only
            // logged, and the score stays hidden.
            HttpRequest request = new HttpRequest(Singleton<NetWorkAddress>.Instance.ScoreQueryURL, new HttpResponse(this, (response) =>
            {
                // Cleared before parsing, so a failed or malformed response still lets the next
                // RequestScore go out.
                _isRequesting = false;

                JsonData result = null;
                var error = response.ResultVerify(out result);
                if (string.IsNullOrEmpty(error))
                {
                    JsonData infos = result["data"];
                    UnityEngine.Debug.Log("infos = " + (infos != null ? infos.ToJson() : "null"));
                    if (infos != null)
                    {
                        JsonData scoreObj = infos["score"];
                        GComponent rewards = _accountCom.GetChild("item_rewards").asCom;
                        GTextField scoreText = rewards.GetChild("text_number").asTextField;
                        // Concatenating with an empty string turns the JsonData value into text;
                        // for example, a score of 120 shows as 120.
                        scoreText.text = scoreObj + "";
                        scoreText.visible = true;
                    }
                    else
                    {
                        UnityEngine.Debug.Log("data字段不存在");
                    }
                }
                else
                {
                    UnityEngine.Debug.Log("error = " + error);
                }
            }, HttpDataType.Text), HttpPriority.Normal);
            // The shared base parameters from NetWorkDataForm are attached as form fields before
            // the request is sent.
            request.AddForm(Singleton<NetWorkDataForm>.Instance.GetBaseParameter(-1));
            request.SendRequest();
        }

        void OnBack()
        {
            // Only sub-view 1, the score info opened by OnClickRewards, counts as nested; from any
            // other index, back hides this page and opens MenuPage.
            if (_controller.selectedIndex == 1)
            {
                _controller.selectedIndex = 0;
                FairyGUIUtils.UpdateTopLabel(_topCom, LocalLanguage.Title_AccoutPage);
            }
            else
            {
                Hide();
                PageMgr.Instance.ShowPage<MenuPage>(PageModule.TalnoDex, "MenuPage");
            }
        }

        void OnClickLogout()
        {
            FairyGUIUtils.ShowTipsPanel(LocalLanguage.LOGOUT_TIPS, null, LocalLanguage.CONFIRM_BTN_TXT, LocalLanguage.CANCEL_BTN_TXT, () =>
            {
                // Runs only on confirm. It clears the cached passport data and signs off the
                // analytics profile. It then removes this page outright instead of hiding it,
                // shows MainPage, and opens the login panel on top.
                PassportDataMgr.Instance.CleanCache();
                Umeng.GA.ProfileSignOff();

                PageMgr.Instance.RemovePage(this);
                PageMgr.Instance.ShowPage<MainPage>();

                PassportUIPanel.OpenWnd(PassportUITemplate.LoginPanel);
            });
        }

        void OnClickSign()
        {
            Singleton<DataCollectHandler>.Instance.Event("click_checkin");
            var signInTask = Singleton<TaskManager>.Instance.getSignInTask();
            // Once the reward is claimed, both the button state and the score are refreshed, since
            // claiming changes each.
            signInTask.GetReward(() =>
            {
                SetSignState(signInTask);
                RequestScore();
            });
        }

        void OnClickRewards()
        {
            _controller.selectedIndex = 1;
            FairyGUIUtils.UpdateTopLabel(_topCom, LocalLanguage.Title_ScoreInfo);
        }

        void OnClickRecoverIAP()
        {
            // Requests the goods list from the IAP dispatcher with the arguments 1 and false.
            SingletonComponent<IAPNetWorkDispatcher>.Instance.GetGoodsListReq(1, false);
        }

        void OnClickChangePwd()
        {
            PassportUIPanel.OpenWnd(PassportUITemplate.ChangePasswordPanel);
        }

        /// <summary>
        /// A parsed response that carries an error message is ignored without any UI. Otherwise a
        /// waiting panel is shown; a response that is not a GoodsListMsgParser ends in the
        /// restore-failed message.
        /// </summary>
        void GoodsListRsp(object response)
        {
            GoodsListMsgParser goodsListRsp = response as GoodsListMsgParser;

            if (goodsListRsp != null && !string.IsNullOrEmpty(goodsListRsp.ErrorMsg)) return;

            WaitingNetResponsePanel waitingRspPanel = PageMgr.Instance.ShowPage<WaitingNetResponsePanel>(PageModule.Common, "WaitingNetWorkRspPanel");
            if (goodsListRsp != null)
            {
                List<string> productIDList = new List<string>();
                // Collects the product_id of each entry whose user_goods flag is false; for
                // example, three goods flagged true, false, false yield two IDs.
                for (int i = 0; i < goodsListRsp.GoodsDataList.Count; i++)
                {
                    if (!goodsListRsp.GoodsDataList[i].user_goods)
                    {
                        UnityEngine.Debug.Log("AccountPage-GoodsListRsp: " + goodsListRsp.GoodsDataList[i].product_id);
                        productIDList.Add(goodsListRsp.GoodsDataList[i].product_id);
                    }

                }

                if (productIDList.Count >= 0)
                {

                    // Switches the waiting panel to the restoring message and hands the collected
                    // IDs to the restore flow.
                    waitingRspPanel.InitToConnectPanel(LocalLanguage.RESTORING_PRODUCT_TIPS);

                    SingletonComponent<IAPNetWorkDispatcher>.Instance.StartRestoreTransactions(productIDList);
                }
                else
                {

                    waitingRspPanel.InitToNormalConfirmPanel(LocalLanguage.RESTORED_PRODUCT_SUCCESS);
                }
            }
            else
            {

                waitingRspPanel.InitToNormalConfirmPanel(LocalLanguage.PRODUCT_RESTORE_FAILED);
            }
        }
    }

}

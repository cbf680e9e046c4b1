/*
 * Drives the account screen: one page holding four sub-panels for phone login, registration,
 * password reset by SMS code and password change, and ShowPanel keeps at most one of them visible.
 * Each button handler first checks its text inputs locally. It then registers a callback with
 * PassportNetworkDispatcher under a MsgResponseId and sends the request, so the reply arrives in
 * the matching *Response method. A successful account or visitor sign-in caches a PassportData,
 * closes the page and broadcasts LOGIN_CHANGED. HttpManager is switched off while the page is set
 * up and switched back on when it hides, is disposed or a sign-in succeeds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FairyGUI;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.Http;
using Mirenor.Passport;
using Umeng;
using UnityEngine;

namespace Mirenor.TalnoDex
{
    /// <summary>
    /// A PageMgr page whose Init looks up the four sub-panels under _rootCom by child name and
    /// wires their buttons; OpenWnd shows it and then picks the sub-panel.
    /// </summary>
    public class PassportUIPanel : BasePage
    {
        /// <summary>
        /// Sub-panel roots; they are fetched by child name in Init and toggled only through
        /// visibility.
        /// </summary>
        GComponent _loginPanel;
        GComponent _registerPanel;
        GComponent _modifyPasswordPanel;
        GComponent _changePasswordPanel;
        GTextInput _phoneNumberTextInput;
        GTextInput _passwordTextInput;
        GTextInput _registerPhoneNumberTextInput;
        GTextInput _registerPasswordTextInput;
        GTextInput _registerVerifyCodeTextInput;
        GTextInput _modifyPwdPhoneNumberTextInput;
        GButton _modifyPwdGetVerifyBtn;
        GTextInput _modifyPwdVerifyTextInput;
        GTextInput _modifyPwdPasspordTextInput;
        GTextInput _modifyPwdNewPassportTextInput;
        GTextInput _modifyPwdConfirmNewPassportTextInput;
        GButton _modifyConfirmBtn;
        GButton _verifyCodeBtn;
        GButton _loginBtn;
        GTextInput _changePwdOldPassportTextInput;
        GTextInput _changePwdNewPassportTextInput;
        GTextInput _changePwdNewConfirmPassportTextInput;
        GButton _changeConfirmBtn;
        public const string _loginResName = "LoginPanel";
        public const string _registerResName = "RegisterPanel";
        /// <summary>
        /// Loop condition of GetVerificationCodeCD, shared by the register and forgot-password
        /// countdowns; ResetVerifyCodeBtn clears it to end a running loop.
        /// </summary>
        private bool enableVerifyCodeCD;
        /// <summary>
        /// Set while a visitor-account request is pending so repeated taps send only one request;
        /// VisitorResponse clears it.
        /// </summary>
        private bool visitorRequested;

        public PassportUIPanel() :
            base()
        {
        }

        /// <summary>
        /// Defaults to the login sub-panel; other callers pass a different template to open, for
        /// example, the change-password panel.
        /// </summary>
        public static void OpenWnd(PassportUITemplate panel = PassportUITemplate.LoginPanel)
        {
            PageMgr.Instance.FadeSwitch(null);
            var passportPanel = PageMgr.Instance.ShowPage<PassportUIPanel>("Login",
                                                                        "PassportPanel");
            // The sub-panel is chosen only after ShowPage returns the page instance, because
            // ShowPanel toggles components that Init assigned.
            passportPanel.ShowPanel(panel);
        }

        public override void Init()
        {
            base.Init();
            _loginPanel = _rootCom.GetChild("login_panel").asCom;
            _registerPanel = _rootCom.GetChild("register_panel").asCom;
            _modifyPasswordPanel = _rootCom.GetChild("adjustPassword_panel").asCom;
            _changePasswordPanel = _rootCom.GetChild("changePassword_panel").asCom;
            // The loading mask starts hidden and is shown only while a login or visitor request is
            // in flight.
            ShowMask(false);
            CreateLoginPanel();
            CreateRegisterPanel();
            CreateAdjustPasswordPanel();
            CreateChangePasswordPanel();
            // A high sorting order keeps this page drawn above other FairyGUI content.
            _rootCom.sortingOrder = 100;
            _registerPanel.visible = false;
            _modifyPasswordPanel.visible = false;
            // HTTP traffic from HttpManager stays paused until a sign-in succeeds or the page
            // hides or is disposed.
            HttpManager.Instance.Enable = false;
        }

        protected override void OnHide()
        {
            // Re-enabled on both hide and dispose so leaving the page by either route resumes HTTP
            // traffic.
            HttpManager.Instance.Enable = true;
            base.OnHide();
        }

        protected override void OnDispose()
        {
            HttpManager.Instance.Enable = true;
            base.OnDispose();
        }

        private void CreateLoginPanel()
        {
            _loginPanel.GetChild("back_btn").onClick.Add(()=> { Hide(); });
            _loginBtn = _loginPanel.GetChild("login_btn").asButton;
            _loginBtn.onClick.Add(LoginBtnEvent);
            var visitorBtn = _loginPanel.GetChild("visitor_btn").asButton;
            visitorBtn.onClick.Add(VisitorBtnEvent);
            _loginPanel.GetChild("register_account").onClick.Add(RegisterBtnEvent);
            _loginPanel.GetChild("forget_password").onClick.Add(ForgetPasswordBtnEvent);
            _phoneNumberTextInput = _loginPanel.GetChild("phone_number").asTextInput;
            // Only the phone fields get the phone keyboard; password fields keep their default
            // keyboard type.
            _phoneNumberTextInput.keyboardType = (int)KeyboardType.InputPhone;
            _passwordTextInput = _loginPanel.GetChild("passport").asTextInput;
        }

        private void CreateRegisterPanel()
        {
            _registerPanel.GetChild("back_btn").onClick.Add(RegisterBackBtnEvent);
            _verifyCodeBtn = _registerPanel.GetChild("get_verify_code_btn").asButton;
            _verifyCodeBtn.onClick.Add(GetVerificationCodeBtnEvent);
            _registerPanel.GetChild("next_step_btn").onClick.Add(RegisterNextStepBtnEvent);
            _registerPhoneNumberTextInput = _registerPanel.GetChild("phone_number").asTextInput;
            _registerPhoneNumberTextInput.keyboardType = (int)KeyboardType.InputPhone;
            _registerPasswordTextInput = _registerPanel.GetChild("password").asTextInput;
            _registerVerifyCodeTextInput = _registerPanel.GetChild("verify_code").asTextInput;
            _registerPanel.GetChild("protocol_link_btn").asButton.onClick.Add(ProtocolBtnEvent);
        }

        private void CreateAdjustPasswordPanel()
        {
            _modifyPwdPhoneNumberTextInput = _modifyPasswordPanel.GetChild("phone_number").asTextInput;
            _modifyPwdPhoneNumberTextInput.keyboardType = (int)KeyboardType.InputPhone;

            _modifyPwdGetVerifyBtn = _modifyPasswordPanel.GetChild("get_verify_code_btn").asButton;
            _modifyPwdGetVerifyBtn.onClick.Add(GetModifyPassportVerfiyCodeBtnEvent);
            _modifyPwdVerifyTextInput = _modifyPasswordPanel.GetChild("verify_code").asTextInput;
            _modifyPwdNewPassportTextInput = _modifyPasswordPanel.GetChild("new_password").asTextInput;
            _modifyPwdConfirmNewPassportTextInput = _modifyPasswordPanel.GetChild("confirm_new_password").asTextInput;
            _modifyPasswordPanel.GetChild("back_btn").asButton.onClick.Add(() => { ShowPanel(PassportUITemplate.LoginPanel); });
            _modifyConfirmBtn = _modifyPasswordPanel.GetChild("next_step_btn").asButton;
            _modifyConfirmBtn.onClick.Add(ConfirmModifyPassportBtnEvent);
        }


        private void CreateChangePasswordPanel()
        {
            _changePwdOldPassportTextInput = _changePasswordPanel.GetChild("old_Password").asTextInput;
            _changePwdNewPassportTextInput = _changePasswordPanel.GetChild("new_password").asTextInput;
            _changePwdNewConfirmPassportTextInput = _changePasswordPanel.GetChild("confirm_new_password").asTextInput;
            _changePasswordPanel.GetChild("back_btn").asButton.onClick.Add(()=> { Hide(); });
            _changeConfirmBtn = _changePasswordPanel.GetChild("next_step_btn").asButton;
            _changeConfirmBtn.onClick.Add(ConfirmChangePassportBtnEvent);
        }
        /// <summary>
        /// Accepts only exactly 11 ASCII digits, with the digit test running before the length
        /// test. Callers trim first, so "12345678901" passes, while "1234567890" (10 digits), "1234
        /// 5678901" and "+1234567890" fail. A null or empty string fails.
        /// </summary>
        private bool CheckPhoneNumber(string phoneNumber)
        {
            if (string.IsNullOrEmpty(phoneNumber)) return false;
            char[] nums = phoneNumber.ToCharArray();
            for (int i = 0; i < nums.Length; i++)
            {
                if (nums[i] < '0' || nums[i] > '9')
                {
                    Debug.Log("不是数字！");
                    return false;
                }
            }
            if (nums.Length != 11)
            {
                Debug.Log("长度不对！");
                return false;
            }
            return true;
        }

        private void LoginBtnEvent()
        {
            // Trimmed before validation, while the password below is sent untrimmed.
            string phoneNumber = _phoneNumberTextInput.text.Trim();
            if (!CheckPhoneNumber(phoneNumber))
            {
                FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.PHONE_NUMBER_FORMAT_ERROR);
                return;
            }
            string passport = _passwordTextInput.text;
            if (string.IsNullOrEmpty(passport))
            {
                FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.PASSWORD_CANT_EMPTY);
                return;
            }

            // The button is disabled and the mask shown until LoginResponse runs, which blocks
            // double submission.
            _loginBtn.enabled = false;
            ShowMask(true);
            // The callback is registered before the request is sent so the reply is routed to
            // LoginResponse.
            PassportNetworkDispatcher.Instance.AddMsgResponse(MsgResponseId.LOGIN, LoginResponse);
            PassportNetworkDispatcher.Instance.Login(phoneNumber, passport);
        }

        /// <summary>
        /// Reads uid (sent as a string), nickname, token, expire_time and refresh_token from the
        /// JSON reply. It caches them as a non-visitor PassportData, while VisitorResponse passes
        /// true for the last argument.
        /// </summary>
        public void LoginResponse(string errorMsg, object data)
        {
            if (string.IsNullOrEmpty(errorMsg))
            {
                var jsonData = data as LitJson.JsonData;
                int uid;
                try
                {
                    // The uid arrives as a JSON string and is parsed to int; a parse failure is
                    // logged and the method returns at once.
                    uid = int.Parse((string)jsonData["uid"]);
                }
                catch (Exception e)
                {
                    Debug.LogError(e.Message);
                    return;
                }
                string nickName = (string)jsonData["nickname"];
                string token = (string)jsonData["token"];
                int expireTime = (int)jsonData["expire_time"];
                string refreshToken = (string)jsonData["refresh_token"];
                var data2 = new PassportData(uid, nickName, token, expireTime, refreshToken, false);
                PassportDataMgr.Instance.CacheToLocal(data2);
                // Reports the sign-in to Umeng analytics under the "account" provider.
                GA.ProfileSignIn(uid.ToString(), "account");
                // Close runs before LOGIN_CHANGED is dispatched, so listeners react after this
                // page has been removed and the follow-up page opened.
                Close();
                GlobalEvent.Instance.Dispatch(GlobalEventId.LOGIN_CHANGED, null);
                PTAndroidInterface.Instance.ExecuteKeyboardAdjust();
                HttpManager.Instance.Enable = true;
                // The task manager state is reset after the account switch.
                Singleton<TaskManager>.Instance.Reset();
            }


            // Reached both after a successful login and when errorMsg is set, restoring the button
            // and hiding the mask.
            _loginBtn.enabled = true;
            ShowMask(false);
        }

        private void RegisterBtnEvent()
        {
            ShowPanel(PassportUITemplate.RegisterPanel);
        }

        private void ForgetPasswordBtnEvent()
        {
            ShowPanel(PassportUITemplate.ModifyPasswordPanel);
        }

        private void RegisterBackBtnEvent(EventContext context)
        {
            ShowPanel(PassportUITemplate.LoginPanel);
        }

        /// <summary>
        /// Hands a fixed agreement address to UnityCallMobel.HyperlinkWithUrl for opening outside
        /// the game UI.
        /// </summary>
        public void ProtocolBtnEvent()
        {
            UnityCallMobel.HyperlinkWithUrl("https://account.example/statics/docs/eula_cn.html");
        }

        /// <summary>
        /// Checks, in order, an 11-digit phone, a non-empty code and a password of 6 to 18
        /// characters inclusive. The password is not trimmed, so spaces count toward its length: 5
        /// characters fail, and both 6 and 18 pass.
        /// </summary>
        public void RegisterNextStepBtnEvent()
        {
            string phoneNumber = _registerPhoneNumberTextInput.text.Trim();
            if (!CheckPhoneNumber(phoneNumber))
            {
                FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.PHONE_NUMBER_FORMAT_ERROR);
                return;
            }
            string verifyCode = _registerVerifyCodeTextInput.text;
            if (string.IsNullOrEmpty(verifyCode))
            {
                FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.WRONG_VERIFY_CODE);
                return;
            }
            string passport = _registerPasswordTextInput.text;
            int length = passport.Length;
            if (length < 6 || length > 18)
            {
                FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.PASSWORD_LENGTH_ERROR);
                return;
            }
            PassportNetworkDispatcher.Instance.AddMsgResponse(MsgResponseId.REGISTER, RegisterResponse);
            PassportNetworkDispatcher.Instance.RegisterRequest(phoneNumber, passport, verifyCode);
        }

        /// <summary>
        /// Hides all four panels, then shows the requested one; an unmatched template leaves every
        /// panel hidden.
        /// </summary>
        public void ShowPanel(PassportUITemplate panel)
        {
            _registerPanel.visible = false;
            _loginPanel.visible = false;
            _modifyPasswordPanel.visible = false;
            _changePasswordPanel.visible = false;
            if (panel == PassportUITemplate.LoginPanel)
            {
                _loginPanel.visible = true;
            }
            else if (panel == PassportUITemplate.RegisterPanel)
            {
                _registerPanel.visible = true;
            }
            else if (panel == PassportUITemplate.ModifyPasswordPanel)
            {
                _modifyPasswordPanel.visible = true;
            }
            else if (panel == PassportUITemplate.ChangePasswordPanel)
            {
                _changePasswordPanel.visible = true;
            }
        }

        /// <summary>
        /// On success the registered phone number is copied into the login field and the login
        /// password cleared, ready for the first sign-in.
        /// </summary>
        private void RegisterResponse(string errorMsg, object data)
        {
            if (string.IsNullOrEmpty(errorMsg))
            {
                string phoneNumber = _registerPhoneNumberTextInput.text.Trim();
                _phoneNumberTextInput.text = phoneNumber;
                _passwordTextInput.text = string.Empty;
                FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.REGISTER_SUCCESS);
                ShowPanel(PassportUITemplate.LoginPanel);
            }
            else
            {
                FairyGUIUtils.ShowConfirmTipsPanel(errorMsg);
            }
            // Runs for success and failure alike, ending any countdown and restoring the code
            // button.
            ResetVerifyCodeBtn(_verifyCodeBtn);

        }

        /// <summary>
        /// Disables the button, sends a REGISTER-type code request and starts the 60-second
        /// countdown; the response handler resets the button early only on error.
        /// </summary>
        public void GetVerificationCodeBtnEvent()
        {
            string phoneNumber = _registerPhoneNumberTextInput.text.Trim();
            if (!CheckPhoneNumber(phoneNumber))
            {
                FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.PHONE_NUMBER_FORMAT_ERROR);
                return;
            }

            _verifyCodeBtn.enabled = false;
            PassportNetworkDispatcher.Instance.AddMsgResponse(MsgResponseId.VERFICATION_CODE, VerficationCodeResponse);
            PassportNetworkDispatcher.Instance.PhoneVerificationCodeRequest(phoneNumber, PhoneVerficationCodeType.REGISTER);
            StartCoroutine(GetVerificationCodeCD(_verifyCodeBtn));
        }

        /// <summary>
        /// Counts down from 60, labelling the button "60s", then "59s" and so on down to "1s", one
        /// second apart. After the last wait the counter is 0 and the loop ends, so the button is
        /// reset after about 60 seconds. Clearing enableVerifyCodeCD ends the loop after the
        /// current wait instead.
        /// </summary>
        private IEnumerator GetVerificationCodeCD(GButton cdButton)
        {
            int totalWaitingTime = 60;
            enableVerifyCodeCD = true;
            while (totalWaitingTime > 0 && enableVerifyCodeCD)
            {
                cdButton.text = (totalWaitingTime) + "s";
                totalWaitingTime -= 1;
                yield return new WaitForSeconds(1f);
            }
            // Runs whichever way the loop ended, re-enabling the button and restoring its "get
            // code" label.
            ResetVerifyCodeBtn(cdButton);
        }

        private void ResetVerifyCodeBtn(GButton cdButton)
        {
            StopCoroutine(GetVerificationCodeCD(_verifyCodeBtn));
            // Clearing the shared flag is what makes a running GetVerificationCodeCD loop exit at
            // its next check.
            enableVerifyCodeCD = false;
            cdButton.enabled = true;
            cdButton.text = LocalLanguage.GET_VERIFY_CODE;
        }

        private void VerficationCodeResponse(string errorMsg, object data)
        {

            // On error the countdown is cut short so the user can ask again right away; on success
            // it keeps running.
            if (!string.IsNullOrEmpty(errorMsg))
            {
                ResetVerifyCodeBtn(_verifyCodeBtn);
                FairyGUIUtils.ShowConfirmTipsPanel(errorMsg);
            }
            else
            {
                FairyGUIUtils.ShowToast(LocalLanguage.VERIFY_CODE_SEND);
            }

        }

        /// <summary>
        /// Shows the mask and requests a server-generated visitor account; VisitorResponse hides
        /// the mask again.
        /// </summary>
        public void VisitorBtnEvent()
        {
            if (visitorRequested)
            {
                return;
            }
            visitorRequested = true;
            ShowMask(true);
            PassportNetworkDispatcher.Instance.AddMsgResponse(MsgResponseId.VIRTUAL_ACCOUNT, VisitorResponse);
            PassportNetworkDispatcher.Instance.GetVirtualAccount();
        }

        /// <summary>
        /// Signs in with the visitor account from the reply. The nickname is built locally as the
        /// localized visitor label plus "_" and the uid, so uid 42 gives "&lt;label&gt;_42". A null
        /// or non-JSON data value counts as failure, and errorMsg is shown in the failure branch.
        /// </summary>
        public void VisitorResponse(string errorMsg, object data)
        {
            bool success = false;
            if (data != null)
            {
                var tmpData = data as LitJson.JsonData;
                if (tmpData != null)
                {
                    string tmpUid = (string)tmpData["uid"];
                    int uid;
                    try
                    {
                        uid = int.Parse(tmpUid);
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(e.Message);
                        FairyGUIUtils.ShowConfirmTipsPanel(errorMsg);
                        ShowMask(false);
                        return;
                    }
                    int expireTime = (int)tmpData["expire_time"];
                    string token = (string)tmpData["token"];
                    string refreshToken = (string)tmpData["refresh_token"];
                    string nickName = LocalLanguage.VISOTOR + "_" + uid;
                    var d = new PassportData(uid, nickName, token, expireTime, refreshToken, true);
                    PassportDataMgr.Instance.CacheToLocal(d);
                    Close();
                    GlobalEvent.Instance.Dispatch(GlobalEventId.LOGIN_CHANGED, null);
                    HttpManager.Instance.Enable = true;
                    Singleton<TaskManager>.Instance.Reset();
                    success = true;
                    ShowMask(false);
                }
            }
            // Cleared after the reply has been handled so the visitor button can be used again.
            visitorRequested = false;
            if (!success)
            {
                ShowMask(false);
                FairyGUIUtils.ShowConfirmTipsPanel(errorMsg);
            }

            // Runs after both success and failure.
            PTAndroidInterface.Instance.ExecuteKeyboardAdjust();
        }

        public void Close()
        {
            // Removed first: its OnHide turns HttpManager back on before the next page's requests.
            PageMgr.Instance.RemovePage(this);
            CompleteInformationPage.OpenWnd();
        }

        /// <summary>
        /// Looks up the "mask" child on every call. When showing it, the spinner is pivoted at its
        /// centre so that LoopRotate turns it in place.
        /// </summary>
        private void ShowMask(bool show)
        {
            GComponent mask = _rootCom.GetChild("mask").asCom;
            mask.visible = show;
            if (show)
            {
                GObject flower = mask.GetChild("texture_flower");
                flower.SetPivot(0.5f, 0.5f);
                FairyGUIUtils.LoopRotate(flower, 4f);
            }
        }

        /// <summary>
        /// All three fields are trimmed before comparison, so "abc " and "abc" count as the same
        /// new password. Only emptiness and equality are checked here, with no length rule.
        /// </summary>
        private void ConfirmChangePassportBtnEvent()
        {
            string oldPassword = _changePwdOldPassportTextInput.text.Trim();
            string newPassport = _changePwdNewPassportTextInput.text.Trim();
            string newConfirmPassport = _changePwdNewConfirmPassportTextInput.text.Trim();
            if (string.IsNullOrEmpty(oldPassword))
            {
                FairyGUIUtils.ShowToast(LocalLanguage.PASSWORD_CANT_EMPTY);
                return;
            }
            if (string.IsNullOrEmpty(newPassport) || string.IsNullOrEmpty(newConfirmPassport))
            {
                FairyGUIUtils.ShowToast(LocalLanguage.PASSWORD_CANT_EMPTY);
                return;
            }
            if (newPassport != newConfirmPassport)
            {
                FairyGUIUtils.ShowToast(LocalLanguage.INPUT_PASSPORT_NOT_MATCH);
                return;
            }
            // Stays disabled until ChangePwdResponse re-enables it, whatever the outcome.
            _changeConfirmBtn.enabled = false;
            PassportNetworkDispatcher.Instance.AddMsgResponse(MsgResponseId.CHANGE_PWD, ChangePwdResponse);
            PassportNetworkDispatcher.Instance.ChangePassportRequest(oldPassword, newPassport);

        }

        private void ChangePwdResponse(string errorMsg, object data)
        {
            Debug.Log("PassportUIPanel ChangePwdResponse " + errorMsg);
            _changeConfirmBtn.enabled = true;
            if (string.IsNullOrEmpty(errorMsg))
            {
                // The locally cached sign-in data is cleared after a successful change and the
                // login panel is shown.
                PassportDataMgr.Instance.CleanCache();
                ShowPanel(PassportUITemplate.LoginPanel);
                _modifyPwdNewPassportTextInput.text = string.Empty;
                _modifyPwdPhoneNumberTextInput.text = string.Empty;
                _modifyPwdVerifyTextInput.text = string.Empty;
                _modifyPwdConfirmNewPassportTextInput.text = string.Empty;
                FairyGUIUtils.ShowToast(LocalLanguage.MODIFY_PWD_SUCCESS);
            }
            else
            {
                FairyGUIUtils.ShowToast(errorMsg);
            }
        }

        /// <summary>
        /// The phone number is only checked for emptiness here, not with CheckPhoneNumber, and the
        /// verification code is sent as typed, untrimmed and unchecked. The new password pair must
        /// be non-empty and equal after trimming.
        /// </summary>
        private void ConfirmModifyPassportBtnEvent()
        {
            string phoneNumber = _modifyPwdPhoneNumberTextInput.text.Trim();
            string newPassport = _modifyPwdNewPassportTextInput.text.Trim();
            string newConfirmPassport = _modifyPwdConfirmNewPassportTextInput.text.Trim();
            string verfiyCode = _modifyPwdVerifyTextInput.text;
            if (string.IsNullOrEmpty(phoneNumber))
            {
                FairyGUIUtils.ShowToast(LocalLanguage.PHONE_NUMBER_WRONG);
                return;
            }
            if (string.IsNullOrEmpty(newPassport) || string.IsNullOrEmpty(newConfirmPassport))
            {
                FairyGUIUtils.ShowToast(LocalLanguage.PASSWORD_CANT_EMPTY);
                return;
            }
            if (newPassport != newConfirmPassport)
            {
                FairyGUIUtils.ShowToast(LocalLanguage.INPUT_PASSPORT_NOT_MATCH);
                return;
            }
            _modifyConfirmBtn.enabled = false;
            PassportNetworkDispatcher.Instance.AddMsgResponse(MsgResponseId.MODIFY_PWD, ModifyPwdResponse);
            PassportNetworkDispatcher.Instance.ModifyPassportRequest(phoneNumber, newPassport, verfiyCode);
        }

        private void ModifyPwdResponse(string errorMsg, object data)
        {
            Debug.Log("PassportUIPanel ModifyPwdResponse " + errorMsg);
            // Ends the code countdown whatever the outcome, so a new code can be requested
            // immediately.
            ResetVerifyCodeBtn(_modifyPwdGetVerifyBtn);
            _modifyConfirmBtn.enabled = true;
            if (string.IsNullOrEmpty(errorMsg))
            {
                ShowPanel(PassportUITemplate.LoginPanel);
                 // The form is cleared only on success; on failure the entries stay so the user
                 // can correct them.
                 _modifyPwdNewPassportTextInput.text = string.Empty;
                 _modifyPwdPhoneNumberTextInput.text = string.Empty;
                 _modifyPwdVerifyTextInput.text = string.Empty;
                 _modifyPwdConfirmNewPassportTextInput.text = string.Empty;
                FairyGUIUtils.ShowToast(LocalLanguage.MODIFY_PWD_SUCCESS);
            }
            else
            {
                FairyGUIUtils.ShowToast(errorMsg);
            }
        }

        /// <summary>
        /// Same flow as the register code button, but it uses the FORGET code type, the modify
        /// panel's button and a toast for a bad number.
        /// </summary>
        private void GetModifyPassportVerfiyCodeBtnEvent()
        {
            string phoneNumber = _modifyPwdPhoneNumberTextInput.text.Trim();
            if (!CheckPhoneNumber(phoneNumber))
            {
                FairyGUIUtils.ShowToast(LocalLanguage.PHONE_NUMBER_FORMAT_ERROR);
                return;
            }
            _modifyPwdGetVerifyBtn.enabled = false;
            PassportNetworkDispatcher.Instance.AddMsgResponse(MsgResponseId.VERFICATION_CODE, ModifyPwdVerifyCodeResponse);
            PassportNetworkDispatcher.Instance.PhoneVerificationCodeRequest(phoneNumber, PhoneVerficationCodeType.FORGET);
            StartCoroutine(GetVerificationCodeCD(_modifyPwdGetVerifyBtn));
        }

        /// <summary>
        /// Mirrors VerficationCodeResponse for the forgot-password button: an error cuts its
        /// countdown short, and success only shows a toast.
        /// </summary>
        private void ModifyPwdVerifyCodeResponse(string errorMsg, object data)
        {
            if (!string.IsNullOrEmpty(errorMsg))
            {
                ResetVerifyCodeBtn(_modifyPwdGetVerifyBtn);
                FairyGUIUtils.ShowConfirmTipsPanel(errorMsg);
            }
            else
            {
                FairyGUIUtils.ShowToast(LocalLanguage.VERIFY_CODE_SEND);
            }
        }
    }
}

using UnityEngine;
using System.Collections;
using LitJson;
using RalviTor.Core;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;
using System.Text;
using FairyGUI;
using Mirenor.TalnoDex.FairyGUIEx;

namespace Mirenor.Passport
{
    /// <summary>
    /// Every request runs through StartCoroutine on this component, so its GameObject must stay
    /// active until replies arrive; deactivating or destroying it stops the pending coroutines.
    /// </summary>
    public class PassportNetworkDispatcher : SingletonComponent<PassportNetworkDispatcher >
    {
        /// <summary>
        /// Listeners waiting for each response id. These are one-shot: CallMsgResponseFunc removes
        /// the id after invoking it, so a caller must register again before each new request. The
        /// dictionary is created in Awake, so it does not exist before Awake has run.
        /// </summary>
        Dictionary<MsgResponseId, List<Action<string, object>>> completedCallbacks;

        /// <summary>
        /// Sent as appid in every request and included in the login signature string.
        /// </summary>
        public const int GameId = 0;
        /// <summary>
        /// Appended directly to the end of the login key=value string before hashing; the MD5 of
        /// the result is sent as the sign field.
        /// </summary>
        public const string SignKey = "YOUR_SIGN_KEY";
        /// <summary>
        /// Appended to the MD5 hex of the visitor JSON body before that hex string is hashed a
        /// second time.
        /// </summary>
        public const string VisitorAccountToken = "YOUR_VISITOR_ACCOUNT_TOKEN";

        /// <summary>
        /// While true, further RegisterRequest calls are dropped. It is cleared when the
        /// registration coroutine finishes or stops early.
        /// </summary>
        bool registerMsgRequest = false;
        /// <summary>
        /// Set by Login and cleared on each login or visitor failure path.
        /// </summary>
        bool loginMsgRequested = false;

        /// <summary>
        /// Seconds of game time LoginInternal waits. It is counted with Time.deltaTime, so it
        /// scales with Time.timeScale.
        /// </summary>
        float timeOut = 10.0f;

        protected  void Awake()
        {
            completedCallbacks = new Dictionary<MsgResponseId, List<Action<string, object>>>();
        }

        protected void OnDestroy()
        {
            // Drops every pending callback; the coroutines of this component stop along with it.
            ClearMsgRespnse();
        }

        /// <summary>
        /// 添加请求回复
        /// </summary>
        public void AddMsgResponse(MsgResponseId id, Action<string, object> callback)
        {
            // Several listeners can share one id. Each callback is appended, duplicates included,
            // and they run in registration order.
            if (completedCallbacks.ContainsKey(id))
            {
                List<Action<string, object>> callbacks;
                completedCallbacks.TryGetValue(id, out callbacks);
                callbacks.Add(callback);
            }
            else
            {
                List<Action<string, object>> callbacks = new List<Action<string, object>>();
                callbacks.Add(callback);
                completedCallbacks.Add(id, callbacks);
            }
        }

        /// <summary>
        /// 移除请求回复
        /// </summary>
        public void RemoveMsgResponse(MsgResponseId id)
        {
            // Removing an id that has no callbacks does nothing.
            if (completedCallbacks.ContainsKey(id))
            {
                List<Action<string, object>> callbacks;
                completedCallbacks.TryGetValue(id, out callbacks);
                callbacks.Clear();

                completedCallbacks.Remove(id);
            }
        }

        /// <summary>
        /// 清除请求回复
        /// </summary>
        public void ClearMsgRespnse()
        {
            // Covers the case where Awake has not yet created the dictionary.
            if (completedCallbacks == null)
                return;

            foreach (KeyValuePair<MsgResponseId, List<Action<string, object>>> callback in completedCallbacks)
            {
                callback.Value.Clear();
            }

            completedCallbacks.Clear();
        }

        /// <summary>
        /// 调用回复的方法
        /// </summary>
        private void CallMsgResponseFunc(MsgResponseId id, string errorMsg, object jsonData)
        {
            // Callbacks get an empty errorMsg on success and are called in registration order;
            // null entries are skipped.
            if (completedCallbacks.ContainsKey(id))
            {
                List<Action<string, object>> callbacks;
                completedCallbacks.TryGetValue(id, out callbacks);
                foreach (Action<string, object> callback in callbacks)
                {
                    if (callback != null)
                    {
                        callback(errorMsg, jsonData);
                    }
                }
            }

            // Runs even when no callback was registered, so each id's listeners hear at most one
            // reply.
            RemoveMsgResponse(id);
        }

        /// <summary>
        /// 获取短信验证码
        /// </summary>
        public void PhoneVerificationCodeRequest(string phoneNumber, PhoneVerficationCodeType type)
        {
            // Returns at once; the outcome arrives through the VERFICATION_CODE callbacks.
            StartCoroutine(PhoneVerificationCodeRequestInternal(phoneNumber, type));
        }

        private IEnumerator PhoneVerificationCodeRequestInternal(string phoneNumber, PhoneVerficationCodeType type)
        {
            // Built directly rather than with CreateForm, so only mobile, action and appid are
            // sent.
            WWWForm form = new WWWForm();
            Debug.Log("PhoneVerificationCodeRequestInternal: " + phoneNumber);
            form.AddField("mobile", phoneNumber);
            // An unknown type logs an error and sends an empty action.
            form.AddField("action", GetPhoneVerficationCodeActionByType(type));
            form.AddField("appid", GameId);

            WWW www = new WWW(PassportUri.GetPhoneVerificationCodeUri(), form);
            // Logs the URL together with the url-encoded form body, shown as a query string.
            Debug.Log("=>: " + PassportUri.GetPhoneVerificationCodeUri() + "?" + Encoding.UTF8.GetString(form.data));

            yield return www;

            Debug.Log("PhoneVerificationCodeRequestInternal " + www.text);

			JsonData jsonData = null;
			// An empty errorMsg means success; jsonData holds the parsed reply.
			string errorMsg = MsgResultVerify(www, out jsonData);

            CallMsgResponseFunc(MsgResponseId.VERFICATION_CODE, errorMsg, jsonData);
        }

        /// <summary>
        /// Converts the enum to the server's action word, for example CHANGE_PHONE becomes
        /// "changephone".
        /// </summary>
        private static string GetPhoneVerficationCodeActionByType(PhoneVerficationCodeType type)
        {
            if (type == PhoneVerficationCodeType.REGISTER)
                return "register";
            else if (type == PhoneVerficationCodeType.FORGET)
                return "forget";
            else if (type == PhoneVerficationCodeType.CHANGE_PHONE)
                return "changephone";
            else if (type == PhoneVerficationCodeType.CHECK_OLDPHONE)
                return "checkoldphone";
            else
            {
                Debug.LogError("type error!");
                return string.Empty;
            }
        }


        public void RegisterRequest(string phoneNumber, string passwd, string code)
        {
            // A second call while one is pending returns silently, and no callback fires for it.
            if (registerMsgRequest)
                return;

            registerMsgRequest = true;
            StartCoroutine(RegisterRequestInternal(phoneNumber, passwd, code));
        }

        private IEnumerator RegisterRequestInternal(string phoneNumber, string passwd, string code)
        {
			// Starts from the shared client and device fields, then adds the registration fields.
			WWWForm form = CreateForm();
			if(form == null)
			{
				registerMsgRequest = false;
				yield break;
			}
            form.AddField("mobile", phoneNumber);
            // The single password is sent as both passwd_once and passwd_twice.
            form.AddField("passwd_once", passwd);
            form.AddField("passwd_twice", passwd);
            form.AddField("code", code);

            WWW www = new WWW(PassportUri.GetRegisterUri(), form);

            yield return www;

			JsonData jsonData = null;
			string errorMsg = MsgResultVerify(www, out jsonData);

            // Cleared before the callbacks run, so a callback can start another registration.
            registerMsgRequest = false;

            CallMsgResponseFunc(MsgResponseId.REGISTER, errorMsg, jsonData);
        }

        /// <summary>
        /// Common fields are client_type, version, platform_id 1, device_id and appid.
        /// LoginInternal rebuilds the same values for its signature, so the two must change
        /// together.
        /// </summary>
        private WWWForm CreateForm()
        {
            WWWForm wwwForm = new WWWForm();
            wwwForm.AddField("client_type", GetClientType());
            wwwForm.AddField("version", PassportUtils.GetAppVersion());
            wwwForm.AddField("platform_id", 1);
            wwwForm.AddField("device_id", PassportUtils.GetDeviceId());
            wwwForm.AddField("appid", GameId);
            return wwwForm;
        }

        public void Login(string phoneNumber, string passwd)
        {
            // The flag is set here but is not checked before starting.
            loginMsgRequested = true;
            StartCoroutine(LoginInternal(phoneNumber, passwd));
        }

        private IEnumerator LoginInternal(string phoneNumber, string passwd)
        {
            WWWForm form = CreateForm();
            Debug.Log("LoginInternal: " + phoneNumber);
            form.AddField("mobile", phoneNumber);
            form.AddField("passwd", passwd);

            // Only the phone number is URL-escaped in the signed string; every other value goes in
            // as-is.
            string encodePhoneNumber = WWW.EscapeURL(phoneNumber);
            // The keys are in alphabetical order, joined as key=value with &, and SignKey is glued
            // straight after the version value. Example:
            // appid=G&client_type=2&device_id=D&mobile=M&passwd=P&platform_id=1&version=V followed
            // by SignKey. Changing a field here or in CreateForm without the other breaks the
            // signature.
            var requestMsg = "appid" + "=" + GameId
            + "&" + "client_type" + "=" + GetClientType()
            + "&" + "device_id" + "=" + PassportUtils.GetDeviceId()
            + "&" + "mobile" + "=" + encodePhoneNumber
            + "&" + "passwd" + "=" + passwd
            + "&" + "platform_id" + "=" + 1
            + "&" + "version" + "=" + PassportUtils.GetAppVersion() + SignKey;

            string hashHex = "";
            using (MD5 md5Hash = MD5.Create())
            {
                // Gives 32 lowercase hex characters, the MD5 of the UTF-8 bytes.
                hashHex = PassportUtils.GetMd5Hash(md5Hash, requestMsg);
            }
            form.AddField("sign", hashHex);
            Debug.Log("sign=" + hashHex);

            WWW www = new WWW(PassportUri.GetLoginUri(), form);
            Debug.Log("LoginInternal: " + PassportUri.GetLoginUri());
            // The request is polled frame by frame, instead of with yield return www, so the wait
            // can give up.
            float timer = 0;
            bool timeout = false;
            while (!www.isDone)
            {
                Debug.Log("timer: " + timer + "  " + timeOut);
                // The timer is checked before this frame's delta is added. With a 10 s limit at
                // about 60 fps, it gives up after roughly 600 frames.
                if (timer > timeOut)
                {
                    timeout = true;
                    break;
                }
                timer += Time.deltaTime;
                yield return null;
            }

			JsonData jsonData = null;
			string errorMsg = "";
            if (timeout)
            {
                // A timeout skips MsgResultVerify, so callbacks get this message with null data.
                errorMsg = LocalLanguage.NETWORK_TIME_OUT;
            }
            else
            {
                errorMsg = MsgResultVerify(www, out jsonData);

                // On success this hands off and exits without any callback; the LOGIN result comes
                // later from ParseUserData or ResponseLogicServerMsg.
                if (string.IsNullOrEmpty(errorMsg))
                {
                    StartCoroutine(ParseUserData(jsonData, false));
                    yield break;
                }
            }
            // On failure, callbacks get the message with null data, and the same message is shown
            // in a confirm panel.
            loginMsgRequested = false;
            CallMsgResponseFunc(MsgResponseId.LOGIN, errorMsg, null);
            FairyGUIUtils.ShowConfirmTipsPanel(errorMsg);       
        }

        /// <summary>
        /// Shared by phone login (visitorAccount false) and visitor login (true). When the uid is
        /// bad, only phone login notifies LOGIN callbacks; both show the panel.
        /// </summary>
        private IEnumerator ParseUserData(JsonData jsonData, bool visitorAccount)
        {
            string userId = (string)jsonData["uid"];
            if (string.IsNullOrEmpty(userId))
            {
                loginMsgRequested = false;
                if (!visitorAccount)
                {
                    CallMsgResponseFunc(MsgResponseId.LOGIN, LocalLanguage.LOGIN_FAILED_UID_ERROR, null);
                }
                FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.LOGIN_FAILED_UID_ERROR);
                yield break;
            }
            int uid;
            try
            {
                // The uid must be decimal int text. "12345" parses; "12a" or a value above
                // int.MaxValue throws and takes the failure path.
                uid = int.Parse(userId);
            }
            catch (Exception ex)
            {
                loginMsgRequested = false;
                if (!visitorAccount)
                {
                    CallMsgResponseFunc(MsgResponseId.LOGIN, LocalLanguage.LOGIN_FAILED_UID_ERROR, null);
                }
                FairyGUIUtils.ShowConfirmTipsPanel(LocalLanguage.LOGIN_FAILED_UID_ERROR);
                Debug.LogError(ex.Message);
                yield break;
            }
            string token = (string)jsonData["token"];
            string nickname = (string)jsonData["nickname"];
            // Token and nickname go on to the logic server unchecked; jsonData is passed through
            // so it can reach the final callbacks.
            StartCoroutine(NotifyLogicServer(uid, token, nickname, visitorAccount, jsonData));
        }

        /// <summary>
        /// Posts the passport identity to the logic-server address from NetWorkAddress, then hands
        /// the reply to ResponseLogicServerMsg.
        /// </summary>
        private IEnumerator NotifyLogicServer(int uid, string token, string nickname, bool visitorAccount, JsonData jsonData)
        {
            WWWForm form = new WWWForm();

            form.AddField("uid", uid);
            form.AddField("token", token);
            form.AddField("appid", GameId);
            form.AddField("device_id", PassportUtils.GetDeviceId());
            form.AddField("nickname", nickname);

            // The token and nickname are left out of this log line.
            Debug.Log("url:  "+Singleton<NetWorkAddress>.Instance.GetLoginNotifyLogicServerUri()+
            "?uid="+uid+
            "&appid="+GameId+
            "&device_id="+PassportUtils.GetDeviceId()
                );

            WWW www = new WWW(Singleton<NetWorkAddress>.Instance.GetLoginNotifyLogicServerUri(), form);
            yield return www;
            ResponseLogicServerMsg(www, jsonData, visitorAccount);
        }


        /// <summary>
        /// Gives the final login result. An http_code of 200 reports success with an empty message
        /// and the passport data. 999 sends the server's msg to visitor callbacks, or to a panel
        /// for phone login. Anything else, including transport or parse failure, ends with
        /// LOGIN_OVERDUE.
        /// </summary>
        private void ResponseLogicServerMsg(WWW www, JsonData jsonData, bool visitor)
        {
            bool responseOk = false;
            if (string.IsNullOrEmpty(www.error))
            {
                var logicResultJsonData = JsonMapper.ToObject(www.text);
                Debug.Log("NotifyLogicServer " + www.text);
                if (logicResultJsonData != null)
                {
                    int http_code = (int)(logicResultJsonData["http_code"]);
                    if (http_code == 200)
                    {
                        if (visitor)
                        {
                            CallMsgResponseFunc(MsgResponseId.VIRTUAL_ACCOUNT, string.Empty, jsonData);
                        }
                        else
                        {
                            CallMsgResponseFunc(MsgResponseId.LOGIN, string.Empty, jsonData);
                        }
                        responseOk = true;
                    }
                    else if (http_code == 999)
                    {
                        registerMsgRequest = false;
                        string http_msg = (string)logicResultJsonData["msg"];
                        if (visitor)
                        {
                            CallMsgResponseFunc(MsgResponseId.VIRTUAL_ACCOUNT, http_msg, jsonData);
                        }
                        else
                        {
                            FairyGUIUtils.ShowConfirmTipsPanel(http_msg);
                        }
                    }
                }
            }
            // Reached on transport error, an unparsed reply, 999 or any other http_code.
            if (!responseOk)
            {
                loginMsgRequested = false;

                if (visitor)
                {
                    CallMsgResponseFunc(MsgResponseId.VIRTUAL_ACCOUNT, LocalLanguage.LOGIN_OVERDUE, jsonData);
                }
                else
                {
                    CallMsgResponseFunc(MsgResponseId.LOGIN, LocalLanguage.LOGIN_OVERDUE, jsonData);
                }
            }
        }

        public void GetVirtualAccount()
        {
            StartCoroutine(GetVirtualAccountInternal());
        }

        private IEnumerator GetVirtualAccountInternal()
        {
            // The JSON is built by hand with appid as a string, for example
            // {"appid":"G","device_id":"D"}.
            string requestMsg = "{\"appid\":\"" + GameId + "\",\"device_id\":\"" + PassportUtils.GetDeviceId() + "\"}";
            Debug.Log("requestMsg: " + requestMsg);
            string hashHex = string.Empty;
            using (MD5 md5Hash = MD5.Create())
            {
                hashHex = PassportUtils.GetMd5Hash(md5Hash, requestMsg);
            }
            if (string.IsNullOrEmpty(hashHex))
                yield break;
            // The final signature is MD5hex(MD5hex(body) + VisitorAccountToken).
            hashHex += VisitorAccountToken;
            string signHex = string.Empty;

            using (MD5 md5Hash = MD5.Create())
            {
                signHex = PassportUtils.GetMd5Hash(md5Hash, hashHex);
            }

            if (string.IsNullOrEmpty(signHex))
                yield break;

            Dictionary<string, string> headers = new Dictionary<string, string>();
            // The signature travels in a header named sigin, not in the body.
            headers.Add("sigin", signHex);
            headers.Add("Content-Type", "application/json");

            // This constructor sends the raw JSON bytes as the POST body with the given headers.
            WWW www = new WWW(PassportUri.GetVirutalAccountUri(), Encoding.UTF8.GetBytes(requestMsg), headers);
            yield return www;
            Debug.Log("www " + www.text);
            JsonData jsonData = null;
            string errorMsg = MsgResultVerify(www, out jsonData);

            // On success, ParseUserData with visitor true continues the flow, and the result
            // arrives later as VIRTUAL_ACCOUNT.
            if (string.IsNullOrEmpty(errorMsg))
            {
                StartCoroutine(ParseUserData(jsonData, true));
            }
            else
                CallMsgResponseFunc(MsgResponseId.VIRTUAL_ACCOUNT, errorMsg, jsonData);
        }
        public void ChangePassportRequest(string oldpwd, string newpwd)
        {
            StartCoroutine(ChangePassportRequestInternal(oldpwd, newpwd));
        }

        private IEnumerator ChangePassportRequestInternal(string oldpwd, string newpwd)
        {
            var form = new WWWForm();
            // Uses the UId and Token stored in PassportDataMgr, so it only makes sense after a
            // login has filled them.
            form.AddField("uid", PassportDataMgr.Instance.Data.UId);
            form.AddField("old_passwd", oldpwd);
            form.AddField("passwd_once", newpwd);
            form.AddField("passwd_twice", newpwd);
            form.AddField("token", PassportDataMgr.Instance.Data.Token);
            form.AddField("appid", GameId);

            var www = new WWW(PassportUri.GetChangePassportUri(), form);
            yield return www;
            Debug.Log("ChangePassportRequestInternal " + www.text);
            JsonData jsonData = null;
            string errorMsg = MsgResultVerify(www, out jsonData);

            CallMsgResponseFunc(MsgResponseId.CHANGE_PWD, errorMsg, jsonData);
        }

        //资料忘记密码接口
        public void ModifyPassportRequest(string id,string passport,string verifyCode)
        {
            StartCoroutine(ModifyPassportRequestInternal(id,passport,verifyCode));
        }

        private IEnumerator ModifyPassportRequestInternal(string id,string passport,string verifyCode)
        {
            // The reset is identified by phone and verification code, with no uid or token.
            WWWForm form = new WWWForm();
            form.AddField("mobile", id);
            form.AddField("appid", GameId);
            form.AddField("passwd_once", passport);
            form.AddField("passwd_twice", passport);
            form.AddField("code", verifyCode);

            WWW www = new WWW(PassportUri.GetModifyPassportUri(), form);

            yield return www;
            Debug.Log("ModifyPassportRequestInternal " + www.text);
            JsonData jsonData = null;
			string errorMsg = MsgResultVerify(www, out jsonData);
            CallMsgResponseFunc(MsgResponseId.MODIFY_PWD, errorMsg, jsonData);
        }

        /// <summary>
        /// Checks run in this order: transport error, unparsable body, missing error_code, then
        /// error_code. Only error_code 0 returns empty. For a non-zero code, jsonData stays set, so
        /// callers get the reply along with the message.
        /// </summary>
        private string MsgResultVerify(WWW www, out JsonData jsonData)
        {
			jsonData = null;

            string errorMsg = string.Empty;
            if (!string.IsNullOrEmpty(www.error))
            {
                // For example, an error text containing "502" gives NOT_FOUND_SERVER; any other
                // transport error gives NETWORK_ERROR.
                if(www.error.Contains("502")){
                    return LocalLanguage.NOT_FOUND_SERVER;
                }

                return LocalLanguage.NETWORK_ERROR;
            }

			try
			{
				jsonData = LitJson.JsonMapper.ToObject(www.text) as LitJson.JsonData;
			}
			catch(System.Exception)
			{
				Debug.Log("MsgResultVerify error=" + www.error + ", text=" + www.text);
				return LocalLanguage.NETWORK_ERROR;
			}

			// A reply that parses but is not an object holding error_code counts as a network
			// error.
			if(jsonData == null || !((IDictionary)jsonData).Contains("error_code"))
				return LocalLanguage.NETWORK_ERROR;

            if (string.IsNullOrEmpty(www.error))
            {
				
                jsonData = LitJson.JsonMapper.ToObject(www.text) as LitJson.JsonData;

                if (jsonData != null)
                {
                    // For example, error_code 61003 maps to PASSWD_ERROR through
                    // GetErrorMsgByCode.
                    int error_code = (int)jsonData["error_code"];
                    if (error_code == 0)
                        return errorMsg;

                    errorMsg = GetErrorMsgByCode(error_code);
                }
            }
            else
            {
                errorMsg = LocalLanguage.NETWORK_ERROR;
            }

            return errorMsg;
        }

        /// <summary>
        /// Maps passport error codes to localized text. Codes 61000 and 61017 both give
        /// EXISTED_USER or related text as listed, and any unlisted code gives NET_WORK_ERROR.
        /// </summary>
        private string GetErrorMsgByCode(int errorCode)
        {
            string errorMsg = string.Empty;
            if (errorCode == 61000)
            {
                errorMsg = LocalLanguage.ACCOUNT_OR_PASSWD_ERROR;
            }
            else if (errorCode == 61001)
            {
                errorMsg = LocalLanguage.EXISTED_USER;
            }
            else if (errorCode == 61002)
            {
                errorMsg = LocalLanguage.NOT_EXIST_USER;
            }
            else if (errorCode == 61003)
            {
                errorMsg = LocalLanguage.PASSWD_ERROR;
            }
            else if (errorCode == 61004)
            {
                errorMsg = LocalLanguage.PASSWD_NOT_SAME;
            }
            else if (errorCode == 61005)
            {
                errorMsg = LocalLanguage.PHONE_NUMBER_REGISTED;
            }
            else if (errorCode == 61008)
            {
                errorMsg = LocalLanguage.WRONG_VERIFY_CODE;
            }
            else if (errorCode == 61009)
            {
                errorMsg = LocalLanguage.PHONE_EMPTY;
            }
            else if (errorCode == 61010)
            {
                errorMsg = LocalLanguage.PHONE_NUMBER_WRONG;
            }
            else if (errorCode == 61012)
            {
                errorMsg = LocalLanguage.EMAIL_WRONG;
            }
            else if (errorCode == 61013)
            {
                errorMsg = LocalLanguage.PASSWORD_TOOLONG_OR_TOOSHORT;
            }

            //账号或者昵称冲突
            else if (errorCode == 61017)
            {
                errorMsg = LocalLanguage.EXISTED_USER;
            }
            //非法昵称
            else if (errorCode == 61018)
            {
                errorMsg = LocalLanguage.ILLEGAL_NICK_NAME;
            }
            //昵称已存在
            else if (errorCode == 61019)
            {
                errorMsg = LocalLanguage.NICK_NAME_EXIST;
            }
            else if (errorCode == 60100)
            {
                errorMsg = LocalLanguage.PHONE_NUMBER_FORMAT_ERROR;
            }
            else if (errorCode == 60101)
            {
                errorMsg = LocalLanguage.MSG_ADDRESS_ERROR;
            }
            else if (errorCode == 60102)
            {
                errorMsg = LocalLanguage.MSG_REQUEST_NUM_MAX_LIMIT;
            }
            else if (errorCode == 60104)
            {
                errorMsg = LocalLanguage.APP_ID_ERROR;
            }
            else if (errorCode == 62001)
            {
                errorMsg = LocalLanguage.SIGN_ERROR;
            }
            else if (errorCode == 61007)
            { // 账户冻结
                errorMsg = LocalLanguage.NO_ACCESS_RIGHT;
            }
            else if (errorCode == 62002)
            { // sign 过期
                errorMsg = LocalLanguage.LOGIN_OVERDUE;
                // A side effect: any request that gets 62002 also reopens the login panel.
                ReLogin();
            }
            else
            {
                errorMsg = LocalLanguage.NET_WORK_ERROR;
            }
            return errorMsg;
        }

        public void ReLogin()
        {
            // Opens the passport UI on its login page.
            Mirenor.TalnoDex.PassportUIPanel.OpenWnd(Mirenor.TalnoDex.PassportUITemplate.LoginPanel);
        }

        private string GetClientType()
        {
            // Used in both the form and the login signature, so both read it from here.
            return "2";
        }

        /// <summary>
        /// The result goes straight to onComplete as a Texture2D or null, not through
        /// completedCallbacks.
        /// </summary>
        public void GetAvatarImage(Action<Texture2D> onComplete)
        {
            StartCoroutine(FetchAvatarImage(onComplete));
        }

        private IEnumerator FetchAvatarImage(Action<Texture2D> onComplete)
        {
            WWWForm form = new WWWForm();
            form.AddField("appid", GameId);
            form.AddField("token", PassportDataMgr.Instance.Data.Token);
            form.AddField("uid", PassportDataMgr.Instance.Data.UId);
            Debug.LogFormat(">>>fetch avatar image url 1: {0}?appid={1}&uid={2}", PassportUri.GetAvatarImageUrl(), GameId, PassportDataMgr.Instance.Data.UId);
            WWW www = new WWW(PassportUri.GetAvatarImageUrl(), form);
            // This local hides the timeOut field; the limit here is a fixed 10 seconds.
            float timeOut = 0; 
            // Stops waiting early if the device reports no network; the unfinished request then
            // yields null.
            while (!www.isDone && Application.internetReachability != NetworkReachability.NotReachable)
            {
                timeOut += Time.deltaTime;
                if (timeOut >= 10f)
                    break;

                yield return null;
            }

            if (!www.isDone)
            {
                Debug.Log(">>>fetch avatar image error: network error or time out");
                onComplete(null);
                yield break;
            }

            JsonData jsonData = null;
			string errorMsg = MsgResultVerify(www, out jsonData);
            if (!string.IsNullOrEmpty(errorMsg))
            {
                Debug.Log(">>>fetch avatar image error: " + errorMsg);
                onComplete(null);
                yield break;
            }
            Debug.Log(">>>fetch avatar image, return: " + www.text);
            // Two steps: the passport reply gives an avatar URL, and the image is then downloaded
            // from it.
            string imgUrl = (string)jsonData["avatar"];
            if (string.IsNullOrEmpty(imgUrl))
            {
                onComplete(null);
                yield break;
            }
            Debug.Log(">>>fetch avatar image url 2: " + imgUrl);
            www = new WWW(imgUrl);
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.Log(">>>fetch avatar image error: " + www.error);
                onComplete(null);
                yield break;
            }
            // Decodes the downloaded bytes into a texture for the caller.
            onComplete(www.texture);
        }

    }
}

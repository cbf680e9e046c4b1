/*
 * Links the game to an external assist service: LoadConfig reads the game id, service URL and keys
 * from the XML config, then restores the saved uid and token from PlayerPrefs. Show opens the
 * native assist view, and the result comes back through AssistCallback. A uid/token pair received
 * there is saved and passed to LoginWeidu. LoginWeidu posts the pair plus device data to the
 * configured URL and broadcasts the returned play counts under EVENT_LOGIN_PLAYINFO. Init and Show
 * both use fields that only LoadConfig sets, so the config must be loaded first.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using RalviTor.Core;
using RalviTor.Event;
using System.Collections.Generic;
using RalviTor;
using UnityEngine.UI;
using System;
using System.Xml;
public class PTAssist : MonoBehaviour, IPTComponent, RalviTor.IConfigParser
{
    public class UserInfo
    {
        public string avatar;
        public string refreshToken;
        public string gender;
        public string birthday;
        public string nickName;
        /// <summary>
        /// Play counters filled from the server's "data" object on a 200 reply.
        /// </summary>
        public int mPlayTimes;
        public int mLockTime;
        public int mGameTimes;

        /// <summary>
        /// "0" is the value for no login; it is also what SetUidAndTokenInvalide stores.
        /// </summary>
        public string uid = "0";
        public string token = "0";


    }
    private static PTAssist mInstance;

    public const string EVENT_LOGIN_PLAYINFO = "EVENT_LOGIN_PLAYINFO";

    private const string key_assist_uid = "key_assist_uid";
    private const string key_assist_token = "key_assist_token";

    private UserInfo mUserInfo;
    private string mGameId = "";
    private string mUrl = "";
    private string mChildSecretKey = "";
    private string mQrcodePublicKey = "";
    private string mQrcodeSecretKey = "";
    /// <summary>
    /// Passed as the last argument to the native ShowPTAssist call.
    /// </summary>
    private int mEnviromentCode = 0;    // 0--dev     1--test      2--online
    private bool mShowBtn = false;


    public delegate void PTAssistCallback(string msg);
    /// <summary>
    /// Holds the handler for a single native reply; AssistCallback clears it after one use.
    /// </summary>
    private PTAssistCallback mCurCallback = null;

    public PTAssist()
    {

    }
    public static PTAssist Instance
    {
        get
        {
            if (mInstance == null)
            {
                throw new System.Exception("-------ZenlaTor尚未初始化－－－－－－－－－－");
            }
            return mInstance;
        }
    }
    public void Init()
    {
        // LoginWeidu uses mGameId and mUrl, which stay "" unless LoadConfig ran before Init.
        mInstance = this;
        LoginWeidu(null);
    }

    public void LoadConfig(string content)
    {


        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(content);
        // Any attribute read below that is missing makes its node null, so the .Value access
        // throws.
        XmlNode node = xmlDoc.SelectSingleNode("config/assist");
        mGameId = node.Attributes["gameid"].Value;
        mShowBtn = bool.Parse(node.Attributes["showbtn"].Value);
        var isInner = node.Attributes["default"].Value;

        Debug.LogWarning("Enviroment @@@@:"+isInner );
        // A value other than the three listed leaves mEnviromentCode at its current value.
        switch (isInner)
        {
            case "dev":
                mEnviromentCode = 0;
                break;
            case "test":
                mEnviromentCode = 1;
                break;
            case "online":
                mEnviromentCode = 2;
                break;

        }

        // The "default" attribute also names the child element to read, so default="test" reads
        // the URL and keys from the <test> child.
        XmlNode subNode = node.SelectSingleNode(isInner);

        mUrl = subNode.Attributes["url"].Value;
        mChildSecretKey = subNode.Attributes["child_secret_key"].Value;
        mQrcodePublicKey = subNode.Attributes["qrcode_public_key"].Value;
        mQrcodeSecretKey = subNode.Attributes["qrcode_secret_key"].Value;

        xmlDoc = null;

        Debug.Log("PTAssist @@@@ LoadConfig isInner:" + isInner + " gameId:" + mGameId + " url:" + mUrl + " qrcodePublicKey:" + mQrcodePublicKey);

        // Restores the last saved login, falling back to "0" when nothing was stored.
        userInfo.uid = PlayerPrefs.GetString(key_assist_uid, "0");
        userInfo.token = PlayerPrefs.GetString(key_assist_token, "0");



    }











    public UserInfo userInfo
    {
        get
        {
            if (mUserInfo == null)
            {
                mUserInfo = new UserInfo();

            }

            return mUserInfo;
        }
    }

    public void Show()
    {
        // The handler sees "failed", "success" or a JSON object carrying uid and token; only the
        // JSON case changes state.
        ShowAssistiOS((string msg) =>
        {
            if (msg.Equals("failed"))
            {

                Debug.LogWarning("@@@@ ReceiveMsg failed:" + msg);


            }
            else if (msg.Equals("success"))
            {
                Debug.LogWarning("登录成功");
            }
            else
            {
                Debug.LogWarning(">>>>登录成功");
                JsonData data = JsonMapper.ToObject(msg);

                userInfo.uid = data["uid"].ToString();
                userInfo.token = data["token"].ToString();



                // Saving before LoginWeidu makes the new pair survive a restart even if the
                // request then fails.
                SaveUidAndToken();

                LoginWeidu(null);

            }
        });
    }
    void ShowAssistiOS(PTAssistCallback callback = null)
    {
        // Replaces any handler still waiting, so only the latest Show receives the reply.
        mCurCallback = callback;
        PTAndroidInterface.Instance.CallMethod("ShowPTAssist", mGameId, PTUGame.Instance.mirenorUniqueDeviceId, mChildSecretKey, mQrcodePublicKey, mQrcodeSecretKey, mShowBtn, false, mEnviromentCode);
    }
    void OnGUI()
    {



    }


    public void LoginWeidu(System.Action<int, int, int> playInfocallBack)
    {
        // When offline, only the callback gets zeros; no event is broadcast. With a null callback
        // nothing happens.
        if (!PTUtils.IsNetworkReachable())
        {
            if (playInfocallBack != null)
            { playInfocallBack(0, 0, 0); }
            return;
        }

        Debug.Log("tester **********************************uid :" + userInfo.uid);
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(SystemInfo.deviceName);
        // The device name is Base64-encoded from its UTF-8 bytes before it is sent as a form
        // field.
        string deviceName = System.Convert.ToBase64String(bytes);

        WWWForm form = new WWWForm();
        form.AddField("appid", mGameId);
        form.AddField("uid", userInfo.uid);
        form.AddField("token", userInfo.token);
        form.AddField("device_id", PTUGame.Instance.mirenorUniqueDeviceId);
        form.AddField("device_name", deviceName);
        Debug.LogWarning("deviceId:" + PTUGame.Instance.mirenorUniqueDeviceId);
        Debug.LogWarning("uid:" + userInfo.uid);
        StartCoroutine(GetTextWWWPost(mUrl, form, 5.0f, (string returnData) =>
        {
            // A null reply (error or timeout) and any http_code other than 200 or 999 are ignored
            // without a broadcast.
            if (returnData != null)
            {
                JsonData jsonData = JsonMapper.ToObject(returnData);
                int httpCode = int.Parse(jsonData["http_code"].ToString());



                switch (httpCode)
                {
                    case 200:// success

                        Debug.Log("PTAssist.LoginWeidu @@@@ success");
                        JsonData jsonDataData = jsonData["data"];
                        userInfo.mPlayTimes = int.Parse(jsonDataData["play_times"].ToString());
                        userInfo.mGameTimes = int.Parse(jsonDataData["game_times"].ToString());
                        userInfo.mLockTime = int.Parse(jsonDataData["lock_time"].ToString());



                        MessageManager.Broadcast(EVENT_LOGIN_PLAYINFO, userInfo.mPlayTimes, userInfo.mGameTimes, userInfo.mLockTime);



                        break;
                    case 999: // token invalid
                        Debug.Log("PTAssist.LoginWeidu @@@@ token invalid");

                        MessageManager.Broadcast(EVENT_LOGIN_PLAYINFO, 0, 0, 0);

                        // Only the stored prefs are reset; userInfo keeps its old uid and token
                        // until LoadConfig runs again.
                        SetUidAndTokenInvalide();
                        break;

                }


            }
        }));

    }


    IEnumerator GetTextWWWPost(string url, WWWForm formData, float timeout, Action<string> callback)
    {
        WWW www = new WWW(url, formData);

        float timeAccumulate = 0f;
        // The timeout is counted in frame time, so at about 60 fps a 5 s limit is roughly 300
        // frames.
        while (!www.isDone && timeAccumulate < timeout)
        {
            timeAccumulate += Time.deltaTime;
            yield return 0;
        }

        // A request that hits the timeout gets null even if it would have finished later.
        if (www.error != null || timeAccumulate >= timeout)
        {
            Debug.Log(www.error);
            if (callback != null)
            {
                callback(null);
            }

        }
        else
        {
            if (www.text != null)
            {
                if (callback != null)
                {
                    callback(www.text);
                }


            }

        }

        www.Dispose();

    }

















    /// <summary>
    /// Runs the pending Show handler at most once; replies with no handler waiting are only logged.
    /// </summary>
    public void AssistCallback(string msg)
    {
        Debug.Log("@@@@ AssistCallback msg:" + msg);
        if (mCurCallback != null)
        {
            mCurCallback(msg);
            mCurCallback = null;
        }

    }

    private void SetUidAndTokenInvalide()
    {
        PlayerPrefs.SetString(key_assist_uid, "0");
        PlayerPrefs.SetString(key_assist_token, "0");
    }
    private void SaveUidAndToken()
    {
        PlayerPrefs.SetString(key_assist_uid, userInfo.uid);
        PlayerPrefs.SetString(key_assist_token, userInfo.token);
    }
}

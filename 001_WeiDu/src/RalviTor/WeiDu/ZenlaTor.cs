/*
 * Entry component. Init adds the parental-control and statistics-pusher components to its own game
 * object and then becomes the static instance. It also fetches tips text from the configured
 * wdInfo_url with a five-second timeout, and opens the PTCanvasNew panel with a description.
 */
using System.Collections;
using System.Collections.Generic;
using RalviTor.Core;
using RalviTor.Event;
using UnityEngine;
using System;
using System.Security.Cryptography;
using UnityEngine.Networking;
using LitJson;
using RalviTor.SDK;

namespace RalviTor.WeiDu
{
    /// <summary>
    /// Config must sit on the same object, since ZenlaTorConfig.Instance is read by both
    /// components.
    /// </summary>
    [RequireComponent(typeof(ZenlaTorConfig))]
    public class ZenlaTor : MonoBehaviour, IPTComponent
    {
        [HideInInspector]
        public PTParentControl parentControl;

        [HideInInspector]
        public PTWDInfoPusher wdInfoPusher;

        private static ZenlaTor mInstance;

        /// <summary>
        /// Throws instead of returning null, so any use before Init fails at once.
        /// </summary>
        public static ZenlaTor Instance
        {
            get
            {
                if (mInstance == null)
                {
                    throw new Exception("-------ZenlaTor尚未初始化－－－－－－－－－－");
                }
                return mInstance;
            }
        }

        /// <summary>
        /// 纬度使用的组件
        /// </summary>
        public void Init()
        {
            // The component is looked up by type name, and a missing one throws before anything is
            // added.
            Component gpush = GetComponent("PTGPush");
            if (gpush == null)
            {
                throw new Exception("＊＊＊＊＊纬度需要用到GPush,请在ZaltaVio上挂在PTGPush＊＊＊＊＊＊＊＊＊");
            }
            parentControl = gameObject.AddComponent<PTParentControl>();
            wdInfoPusher = gameObject.AddComponent<PTWDInfoPusher>();
            // The instance is set last, so a throw above leaves ZenlaTor unusable.
            mInstance = this;
        }


        void Awake()
        {

        }

        /// <summary>
        /// 获得　tips内容
        /// </summary>
        /// <param name="callback">回调如果成功 resultcode为0，content为tips内容 没有关闭天数</param>
        public void GetWeiduInfo(Action<int, string, string> callback)
        {
            if (!PTUtils.IsNetworkReachable())
            {
                if (callback != null)
                {
                    callback(-1, null, null);
                }
                return;
            }

            // The game id from config is passed as a query parameter.
            string url =  ZenlaTorConfig.Instance.wdInfo_url + "/common/index/tips?game_id="+ZenlaTorConfig.Instance.wdInfoPusher_gameId;
            Debug.Log("url****:" + url);
            // The callback gets -1 with nulls on no network, timeout, request error or an
            // http_code other than "200". Otherwise it gets 0 with data.start and data.calculate.
            StartCoroutine(GetTextWWW(url, 5, result =>
            {
                if (result == null)
                {
                    if (callback != null)
                    {
                        callback(-1, null, null);
                    }
                }
                else
                {
                    Debug.Log("result **********:" + result+ "");
                    JsonData weiduData = JsonMapper.ToObject(result);
                    if(weiduData["http_code"].ToString() == "200")
                    {
                        string startTime = weiduData["data"]["start"].ToString();
                        string calculateStr = weiduData["data"]["calculate"].ToString();
                        if (callback != null)
                        {
                            callback(0, startTime, calculateStr);
                        }
                    }
                    else
                    {
                        if (callback != null)
                        {
                            callback(-1, null, null); 
                        }
                    }
                  
                }
            }));
        }

        public void ShowPTCheckerPanel(string infoCalculate)
        {
            GameObject o = Resources.Load("PTCanvasNew") as GameObject;
            var browserObject = GameObject.Instantiate(o);
            PTCheckerPanel browserPanel = browserObject.GetComponent<PTCheckerPanel>();
            browserPanel.transform.SetParent(transform);
            browserPanel.SetDescription(infoCalculate);
        }

        /// <summary>
        /// Same as ShowPTCheckerPanel, except closeCallBack is registered on the panel before it is
        /// parented.
        /// </summary>
        public void ShowQRCheckerPanel(Action closeCallBack,string infoCalculate)
        {
            GameObject o = Resources.Load("PTCanvasNew") as GameObject;
            var browserObject = GameObject.Instantiate(o);
            PTCheckerPanel browserPanel = browserObject.GetComponent<PTCheckerPanel>();
            browserPanel.AddDestroyCallBack(closeCallBack);
            browserPanel.transform.SetParent(transform);
            browserPanel.SetDescription(infoCalculate);
        }


        /// <summary>
        /// The timeout adds up frame deltas rather than wall-clock time; a request still running
        /// once 5 s of frames have passed counts as failed.
        /// </summary>
        IEnumerator GetTextWWW(string from, float timeout, Action<string> callback)
        {
            WWW www = new WWW(from);
            float nowTime = 0f;
            while (!www.isDone && nowTime < timeout)
            {
                nowTime += Time.deltaTime;
                yield return 0;
            }
            if (www.error != null || nowTime >= timeout)
            {
                Debug.Log(www.error);
                if (callback != null)
                {
                    callback(null);
                }
            }
            else
            {
                // On success with null text, the callback is not called.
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
    }
}

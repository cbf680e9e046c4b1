/*
 * Queues key-value records for upload to the configured statistics URL, sending one request at a
 * time, and keeps a file cache so unsent records survive restarts. HttpTask holds one record's
 * pairs. It builds a signed form from them and turns them into key:value| text. PTWDInfoPusher
 * keeps a queue of tasks and rewrites the cache file after each change. It reloads the queue in
 * Start and drains it in SendToServerCustom, which starts itself again after each result. A new
 * send chain is started from outside only while the www field is null.
 */
using UnityEngine;
using RalviTor.Core;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System.IO;
using System;
using RalviTor.SDK;
namespace RalviTor.WeiDu
{
    public class HttpTask
    {
        public List<PTWDInfoPusher.DataInfo> datas;
        public WWWForm form;

        /// <summary>
        /// Splits on '|' and then ':', keeping only pieces with exactly one colon; "a:1|b:2|" gives
        /// two pairs, and a value holding ':' is skipped.
        /// </summary>
        public void CrateDatas(string data)
        {
            string[] splits = data.Split(new char[] { '|' });
            if (splits.Length > 0)
            {
                datas = new List<PTWDInfoPusher.DataInfo>();
                foreach (string s in splits)
                {
                    string[] sub = s.Split(':');
                    if (sub.Length == 2)
                    {
                        PTWDInfoPusher.DataInfo dataInfo = new PTWDInfoPusher.DataInfo(sub[0], sub[1]);
                        datas.Add(dataInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when datas is null, leaving form null; the extra pairs are posted but are
        /// not part of the signed content.
        /// </summary>
        public void CreateForm(params PTWDInfoPusher.DataInfo[] data)
        {
            if (datas != null)
            {
               form = new WWWForm();
               int size = datas.Count;
                for (int i = 0; i < size; i++)
                {
                    form.AddField(datas[i].Key, datas[i].Value);
                }
                foreach (PTWDInfoPusher.DataInfo s in data)
                {
                    form.AddField(s.Key, s.Value);
                }
                // The sign covers only datas, and the sort inside reorders datas in place.
                string content = SortInfoCustom(datas);
                string signInfo = SignInfo(content);
                form.AddField("sign", signInfo);
            }
        }

        /// <summary>
        /// Pairs are ordered by key with string.CompareTo and joined as key=value with '&amp;',
        /// e.g. b=2, a=1 gives "a=1&amp;b=2".
        /// </summary>
        private string SortInfoCustom(List<PTWDInfoPusher.DataInfo> datas)
        {
            datas.Sort((PTWDInfoPusher.DataInfo firstPair, PTWDInfoPusher.DataInfo nextPair) =>
            {
                return firstPair.Key.CompareTo(nextPair.Key);
            });
            string content = "";
            int count = 0;

            foreach (PTWDInfoPusher.DataInfo currentItem in datas)
            {
                if (count == 0)
                {
                    content = content + currentItem.Key + "=" + currentItem.Value;
                }
                else
                {
                    content = content + "&" + currentItem.Key + "=" + currentItem.Value;
                }
                count++;
            }
            return content;
        }

        private string SignInfo(string info)
        {
            // signKey from config is appended to the content before hashing.
            return PTUtils.Md5Sum(info + ZenlaTorConfig.Instance.wdInfoPusher_signKey);
        }
        /// <summary>
        /// game_id and user_id pairs are left out of the cached text; the send adds the current
        /// game id and user id each time.
        /// </summary>
        public override string ToString()
        {

            string result = "";
            if(datas != null)
            {
                foreach (PTWDInfoPusher.DataInfo data in datas)
                {
					if(data.Key.Equals("game_id") || data.Key.Equals("user_id"))
					{
						continue;
					}
                    string key = data.Key + ":" + data.Value + "|";
                    result += key;
                }
            }
            Debug.Log("httpdata tostring length:" + result.Length);
            return result;
        }

        /// <summary>
        /// A non-null list takes priority over strdata; with neither, the task has null datas and
        /// CreateForm leaves form null.
        /// </summary>
        public static HttpTask CrateTask(List<PTWDInfoPusher.DataInfo> datas = null, string strdata = null)
        {
            HttpTask task = new HttpTask();
            if (datas != null)
            {
                task.datas = datas;
            }
            else if (strdata != null)
            {
                task.CrateDatas(strdata);
            }
            return task;
        }
    }
    public class PTWDInfoPusher : MonoBehaviour
    {

        public class MyHttpTaskInfo
        {
            public int retryCount = 0;
            public HttpTask task;

            public void reset()
            {
                retryCount = 0;
            }
        }

        /// <summary>
        /// Non-null while a request is in flight; it is the only guard against running two send
        /// chains at once.
        /// </summary>
        WWW www;

        List<MyHttpTaskInfo> mWWWTaskQue = new List<MyHttpTaskInfo>();
        /// <summary>
        /// When a task reaches the limit, the chain stops with that task still first in the queue.
        /// Each later SendInfoCustom then tries it once more, because its count is already past 5.
        /// </summary>
        int mRetryCount = 5;  //单个问题最大重发次数为5次

        public class DataInfo
        {
            public string Key;
            public string Value;

            public DataInfo(string Key, string value)
            {
                this.Key = Key;
                Value = value;
            }
        }


        string httpCachePath;


        /// <summary>
        /// Queue capacity; SendInfoCustom drops the oldest task when it is full.
        /// </summary>
        int maxCacheNum = 300;
        float timeCounter = 0f;
        int state = STATE_INIT;
        const int STATE_INIT = 0;
        const int STATE_WAIT = 1;
        int maxAskNum = 5;
        int retryCounter = 0;
        int regetIdCount = 0;
        int getIdCoutMax = 5;
        void Start()
        {
            string verName = "1.0.0";
            // The cache is one file named after the version inside the zaltavio folder.
            httpCachePath = Path.Combine(Application.persistentDataPath, "zaltavio/" + verName);
            //判断路径是否存在
            if (!Directory.Exists(Path.GetDirectoryName(httpCachePath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(httpCachePath));
            }
            if (File.Exists(httpCachePath))
            {
                string data = File.ReadAllText(httpCachePath);
                // Records are separated by ';' as RecordCacheToLocal writes them, and the empty
                // piece after the last ';' is skipped below. This local array hides the www field
                // only inside this block; the null check further down reads the field.
                string[] www = data.Split(';');
                if (www != null && www.Length > 0)
                {
                    Debug.Log("纬度 游戏启动 获取缓存长度为 ："+ www.Length);
                    foreach (string s in www)
                    {
                        if (string.IsNullOrEmpty(s) || !s.Contains("|"))
                            continue;
                        string substr = s;
                        HttpTask task = HttpTask.CrateTask(null, substr);

                        if (task != null)
                        {
                            MyHttpTaskInfo info = new MyHttpTaskInfo() { task = task };
                            mWWWTaskQue.Add(info);
                        }

                    }
                }
            }
           
            Debug.Log("纬度启动：纬度从本地取得缓存条数：" + mWWWTaskQue.Count);
            if (mWWWTaskQue.Count > 0)
            {
                // A uid of "0" means no user yet, so nothing is sent.
                if (PTAssist.Instance.userInfo.uid == "0")
                {
                    Debug.Log("纬度启动 userId为 －1，开始重试获取userId");
                    GetUserID();
                }
                else
                {
                    if (www == null)
                    {
                        Debug.Log("纬度启动 userId合法，开始重试推送－－－－－－");
                        StartCoroutine(SendToServerCustom());
                    }
                }
            }


            

            
        }

        /// <summary>
        /// The uid and token are appended to the caller's own list, so the caller's list changes
        /// too.
        /// </summary>
        public void SendInfoCustom(List<DataInfo> datas)
        {
            Debug.Log("------游戏请求推送一条纬度数据-----------");
                datas.Add(new DataInfo("uid", PTAssist.Instance.userInfo.uid));
                datas.Add(new DataInfo("token", PTAssist.Instance.userInfo.token));
                HttpTask task = HttpTask.CrateTask(datas, null);
                MyHttpTaskInfo taskInfo = new MyHttpTaskInfo() { task = task };
             if (mWWWTaskQue.Count >= this.maxCacheNum)
             {
                  mWWWTaskQue.RemoveAt(0);//队列最前面的任务会被移除
                  mWWWTaskQue.Add(taskInfo);
             }
             else
             {
                mWWWTaskQue.Add(taskInfo);
             }
                // The cache is written before any send attempt, so the new record is on disk even
                // if sending never finishes.
                RecordCacheToLocal();
                //解决游戏启动情况下，userid为0的情况,userId为0时，不推送任何事件
                if (PTAssist.Instance.userInfo.uid == "0")
                {
                   GetUserID();
                }
                else
                {
                  if (www == null && mWWWTaskQue.Count > 0)
                  {
                    StartCoroutine(SendToServerCustom());
                  }
                }
          
        }


        /// <summary>
        /// Sends only the first queued task. On success it removes the task, rewrites the cache and
        /// starts again; on failure it retries until the limit. With no network or uid "0", it ends
        /// without touching www, and sending waits for the next SendInfoCustom.
        /// </summary>
        IEnumerator SendToServerCustom()
        {

            if (mWWWTaskQue.Count > 0)
            {
                if (PTUtils.IsNetworkReachable() && PTAssist.Instance.userInfo.uid != "0") //试出来的，wifi网络下 一个变量 可及时更新，但在4g,移动网络下，的网络可达变量 反应不及时。
                {
                    MyHttpTaskInfo info = mWWWTaskQue[0];
                    // The form is rebuilt on every attempt, so retries use the current game id and
                    // uid.
                    info.task.CreateForm(new PTWDInfoPusher.DataInfo("game_id", ZenlaTorConfig.Instance.wdInfoPusher_gameId), new PTWDInfoPusher.DataInfo("user_id", PTAssist.Instance.userInfo.uid));
      
                    string url = ZenlaTorConfig.Instance.wdInfoPusher_url;
                    www = new WWW(url, info.task.form);
                    yield return www;
                    if (www.error == null)
                    {
                        mWWWTaskQue.RemoveAt(0);
                        Debug.Log("纬度推送成功" + www.text + "- 剩余" + mWWWTaskQue.Count + "条任务");
                        RecordCacheToLocal();
                        www.Dispose();
                        www = null;
                        StartCoroutine(SendToServerCustom());
                    }
                    else
                    {
                        mWWWTaskQue[0].retryCount++;
                        Debug.Log("纬度推送失败 -------重发次数:" + mWWWTaskQue[0].retryCount);
                        if (mWWWTaskQue[0].retryCount < mRetryCount)
                        {
                            Debug.Log("纬度重复推送----------");
                            www.Dispose();
                            www = null;
                            StartCoroutine(SendToServerCustom());
                        }
                        else
                        {
                            // Clearing www lets a later SendInfoCustom start a new chain, with the
                            // same task still first.
                            www = null;
                        }

                    }
                }
            }


        }



        void GetUserID()
        {
            if (regetIdCount == 0)
            {
            }
        }


        /// <summary>
        /// Rewrites the whole file as each task's text followed by ';'; an empty queue writes an
        /// empty file.
        /// </summary>
        void RecordCacheToLocal()
        {
            if (File.Exists(httpCachePath))
            {
                File.Delete(httpCachePath);
            }
            string datas = "";
            foreach (MyHttpTaskInfo taskInfo in mWWWTaskQue)
            {
                string data = taskInfo.task.ToString() + ';';
                datas += data;
            }
            File.WriteAllText(httpCachePath, datas);
            Debug.Log(httpCachePath);
        }

    }
}

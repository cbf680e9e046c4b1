/*
 * Fetches notification messages from the server, tracks the highest message id seen and which
 * messages were read, and saves both to a JSON file. RequestNotifications replaces the message
 * list and may raise HasNewMsg, MarkMsgToReaded and Save persist read state, and Load restores it.
 */
using System;
using UnityEngine;
using Mirenor.TalnoDex;
using System.IO;
using Mirenor.TalnoDex.Http;
using System.Collections.Generic;

namespace Mirenor.TalnoDex
{
    [Serializable]
    public class NotificationSaveInfo
    {
        public List<int> readMsgs;
        public int savedMsgId;
    }

    public class NotificationManager : Singleton<NotificationManager>
    {
        /// <summary>
        /// Highest message id seen so far; a fetched id above it means new messages. Until Load
        /// runs it is 0, so any positive id counts as new.
        /// </summary>
        private int _savedMsgId;
        private bool _isRequesting;
        private List<NotificationMsg> _msgs = new List<NotificationMsg>();
        /// <summary>
        /// Set of read message ids; every value is true.
        /// </summary>
        private Dictionary<int, bool> _readMsgs = new Dictionary<int, bool>();

        /// <summary>
        /// Shown code only sets this to true; clearing it is left to users of the public setter.
        /// </summary>
        public bool HasNewMsg
        {
            get;
            set;
        }
        public int MsgCount
        {
            get
            {
                return _msgs.Count;
            }
        }

        public void RequestNotifications(Action callback)
        {
            Http.HttpRequest request = new Http.HttpRequest(Singleton<NetWorkAddress>.Instance.GetNotificationURL(), new Http.HttpResponse(this, (Http.HttpResponse response) =>
            {
                LitJson.JsonData jsonData;
                string error = response.ResultVerify(out jsonData);
                if (String.IsNullOrEmpty(error))
                {
                    NotificationResponse notificationMsg = JsonUtility.FromJson<NotificationResponse>(jsonData.ToJson());
                    // For example, a saved id of 5 and fetched ids 3, 7, 6 give _savedMsgId 7 and
                    // HasNewMsg true; if all ids are 5 or below, both stay unchanged.
                    _msgs.Clear();
                    foreach(NotificationMsg msg in notificationMsg.data)
                    {
                        _msgs.Add(msg);
                        if(_savedMsgId < msg.id)
                        {
                            HasNewMsg = true;
                            _savedMsgId = msg.id;
                        }
                    }
                    Save();
                }
                else
                {
                    Debug.Log("error = " + error);
                }
                // The callback runs whether or not the request succeeded, so it does not by itself
                // signal success.
                if (callback != null)
                {
                    callback();
                }
            }, Http.HttpDataType.Text), Http.HttpPriority.Normal);

            request.AddForm(Singleton<NetWorkDataForm>.Instance.GetBaseParameter(-1));

            request.SendRequest();
        }

        public NotificationMsg getMsgByIndex(int index)
        {
            return _msgs[index];
        }

        /// <summary>
        /// The index refers to the current _msgs list; an id already marked as read skips the
        /// write.
        /// </summary>
        public void MarkMsgToReaded(int index)
        {
            NotificationMsg msg = _msgs[index];
            if (!_readMsgs.ContainsKey(msg.id))
            {
                _readMsgs[msg.id] = true;
                Save();
            }
        }

        /// <summary>
        /// Rewrites the whole file with savedMsgId and the keys of _readMsgs.
        /// </summary>
        public void Save()
        {
            if (File.Exists(ResPathsDefine.NotificationSaveFile))
            {
                File.Delete(ResPathsDefine.NotificationSaveFile);
            }

            NotificationSaveInfo info = new NotificationSaveInfo();
            info.savedMsgId = _savedMsgId;
            info.readMsgs = new List<int>();
            foreach (KeyValuePair<int,bool> kv in _readMsgs)
            {
                info.readMsgs.Add(kv.Key);
            }
            File.WriteAllText(ResPathsDefine.NotificationSaveFile, JsonUtility.ToJson(info));
        }

        public void Load()
        {
            if (File.Exists(ResPathsDefine.NotificationSaveFile))
            {
                string json = File.ReadAllText(ResPathsDefine.NotificationSaveFile);
                NotificationSaveInfo info = JsonUtility.FromJson<NotificationSaveInfo>(json);
                _readMsgs.Clear();
                foreach(int msgId in info.readMsgs)
                {
                    _readMsgs[msgId] = true;
                }
                _savedMsgId = info.savedMsgId;
            }
        }
    }
}

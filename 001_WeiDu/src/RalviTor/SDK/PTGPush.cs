using System.Collections.Generic;
using LitJson;
using RalviTor.Event;
using UnityEngine;

namespace RalviTor.SDK
{
    /// <summary>
    /// Push client of the RalviTor framework object. Components subscribe to a push theme by
    /// broadcasting "gpush_register" with the theme id; a pushed message of a subscribed theme is
    /// handed on as "gpush_msg" (theme id, content). No push service runs in this build: messages
    /// arrive only through OnGPushMessage, the method the native side (or a host) calls.
    /// </summary>
    public class PTGPush : MonoBehaviour
    {
        private List<int> themeIds = new List<int>();

        void Awake()
        {
            MessageManager.AddListener<int>("gpush_register", Register);
        }

        private void Register(int themeId)
        {
            if (!themeIds.Contains(themeId))
            {
                themeIds.Add(themeId);
            }
            Debug.Log("[PTGPush] registered theme " + themeId);
        }

        /// <summary>
        /// Native callback with one pushed message as JSON: {"theme_id": 3, "content": ...}; content
        /// is a string or a JSON object, handed on as text.
        /// </summary>
        public void OnGPushMessage(string message)
        {
            JsonData data = JsonMapper.ToObject(message);
            int themeId = int.Parse(data["theme_id"].ToString());
            JsonData content = data["content"];
            string text = content.IsString ? (string)content : content.ToJson();
            if (!themeIds.Contains(themeId))
            {
                Debug.Log("[PTGPush] message for unregistered theme " + themeId + " dropped");
                return;
            }
            MessageManager.Broadcast<int, string>("gpush_msg", themeId, text);
        }
    }
}

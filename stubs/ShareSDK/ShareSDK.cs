// Stand-in for MobTech ShareSDK (cn.sharesdk.unity3d): no device, so no share client is
// installed unless the host says so (InstalledClients); a share is logged, kept in LastShared and
// reported back as done when its client is installed, else as failed.
using System.Collections;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType
    {
        SinaWeibo = 1,
        QZone = 6,
        WeChat = 22,
        WeChatMoments = 23,
        QQ = 24
    }

    public enum ResponseState
    {
        Success,
        Fail
    }

    public class ShareContent
    {
        public string Title;
        public string ImagePath;

        public void SetTitle(string title) { Title = title; }
        public void SetText(string text) { }
        public void SetImagePath(string path) { ImagePath = path; }
    }

    public class ShareSDK : MonoBehaviour
    {
        public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

        public EventHandler shareHandler;
        int reqId;

        // Host side: the share clients the device has, and the last content handed over.
        public static readonly System.Collections.Generic.HashSet<PlatformType> InstalledClients = new System.Collections.Generic.HashSet<PlatformType>();
        public static ShareContent LastShared;

        public bool IsClientValid(PlatformType type)
        {
            return InstalledClients.Contains(type);
        }

        public int ShareContent(PlatformType platform, ShareContent content)
        {
            int id = ++reqId;
            LastShared = content;
            Debug.Log("[ShareSDK] share to " + platform + ": " + content.Title + " " + content.ImagePath);
            if (shareHandler != null)
                shareHandler(id, InstalledClients.Contains(platform) ? ResponseState.Success : ResponseState.Fail,
                    platform, InstalledClients.Contains(platform) ? new Hashtable() : new Hashtable { { "error", "no client installed" } });
            return id;
        }
    }
}

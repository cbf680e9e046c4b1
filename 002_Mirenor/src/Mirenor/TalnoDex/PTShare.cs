/*
 * Wraps ShareSDK for the app. The first use of Instance creates a GameObject that survives scene
 * loads and carries the ShareSDK component. Each ShareTo method builds a ShareContent from a
 * title, text and image path and sends it to that component for one platform. Results come back
 * through the component's shareHandler and are only logged. IsClientValid asks the SDK whether a
 * platform's client is usable.
 */
using cn.sharesdk.unity3d;
using UnityEngine;

namespace Mirenor.TalnoDex
{
    /// <summary>
    /// The app's share helper over ShareSDK: one hidden ShareSDK component, a client check per
    /// platform, and one share call per platform with a title, a text and an image file.
    /// </summary>
    public class PTShare
    {
        static PTShare _instance;
        readonly ShareSDK sdk;

        public static PTShare Instance
        {
            get
            {
                // The instance is rebuilt when its ShareSDK component is gone, which Unity's ==
                // reports as null for a destroyed object. This keeps shares from going to a dead
                // component.
                if (_instance == null || _instance.sdk == null)
                    _instance = new PTShare();
                return _instance;
            }
        }

        PTShare()
        {
            GameObject go = new GameObject("ShareSDK");
            // DontDestroyOnLoad keeps the component across scene loads, so a result that arrives
            // after a scene change still reaches its handler.
            UnityEngine.Object.DontDestroyOnLoad(go);
            sdk = go.AddComponent<ShareSDK>();
            // This one handler receives the result of every share sent through this component.
            sdk.shareHandler = OnShareResult;
        }

        public bool IsClientValid(PlatformType platform)
        {
            return sdk.IsClientValid(platform);
        }

        public void ShareToQQ(string title, string text, string imagePath) { Share(PlatformType.QQ, title, text, imagePath); }
        public void ShareToQZone(string title, string text, string imagePath) { Share(PlatformType.QZone, title, text, imagePath); }
        public void ShareToWeChat(string title, string text, string imagePath) { Share(PlatformType.WeChat, title, text, imagePath); }
        public void ShareToWeChatMoment(string title, string text, string imagePath) { Share(PlatformType.WeChatMoments, title, text, imagePath); }
        public void ShareToSina(string title, string text, string imagePath) { Share(PlatformType.SinaWeibo, title, text, imagePath); }

        void Share(PlatformType platform, string title, string text, string imagePath)
        {
            ShareContent content = new ShareContent();
            content.SetTitle(title);
            content.SetText(text);
            content.SetImagePath(imagePath);
            sdk.ShareContent(platform, content);
        }

        void OnShareResult(int reqID, ResponseState state, PlatformType type, System.Collections.Hashtable data)
        {
            Debug.Log("PTShare " + type + " " + state);
        }
    }
}

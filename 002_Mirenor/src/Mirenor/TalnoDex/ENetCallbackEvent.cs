/*
 * Event ids for network callbacks. The download ids share DownloadEvent's numbers, so dispatching
 * either enum on an EventCenter reaches the same listeners.
 */
namespace Mirenor.TalnoDex
{
    public enum ENetCallbackEvent
    {
        UpdateDownloadProgress = 7001,  // = DownloadEvent.DOWNLOAD_PROGRESS
        DownloadFailed = 7003,          // = DownloadEvent.DOWNLOAD_FAILED
        WechatPayResult = 600001,       // IAPUnityHelper dispatches it
        AliPayResult = 600002,
    }
}

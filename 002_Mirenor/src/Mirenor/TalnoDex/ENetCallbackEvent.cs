namespace Mirenor.TalnoDex
{
    public enum ENetCallbackEvent
    {
        UpdateDownloadProgress = 7001,  // BookDownloader dispatches 7001
        DownloadFailed = 7003,          // BookDownloader dispatches 7003
        WechatPayResult = 600001,       // IAPUnityHelper dispatches 600001
        AliPayResult = 600002,
    }
}

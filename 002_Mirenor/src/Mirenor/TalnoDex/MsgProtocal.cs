namespace Mirenor.TalnoDex
{
    /// <summary>
    /// Message ids; callers cast them to EventKey.
    /// </summary>
    public static class MsgProtocal
    {
        public const int GetStoryMusicResp = 2001;      // = Event_Id.GetProductsInfo
        public const int CreatOrder = 2002;             // = Event_Id.CreateProductOrder
        public const int PaySuccess = 2003;             // = Event_Id.VerifyReceiptDataResult
        public const int DownLoadSuccess = 2004;        // = Event_Id.IAPType_DownloadSuccess
        public const int DownLoadFailed = 2005;         // = Event_Id.IAPType_DownloadFailed
        public const int UV_CaptureSuccess = 500002;
        public const int WeChatPayResponse = 600001;    // = ENetCallbackEvent.WechatPayResult
        public const int OnScreenOriChange = 8001;      // = GlobalEvent.EventType.ON_SCREEN_SIZE_CHANGED
    }
}

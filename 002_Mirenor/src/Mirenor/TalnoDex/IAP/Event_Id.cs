namespace Mirenor.TalnoDex.IAP
{
    /// <summary>
    /// Ids of the purchase events. The story album listens to the same numbers as MsgProtocal and
    /// the book page to the goods list as GlobalEventHelper.Event.GOODS_LIST_DATA.
    /// </summary>
    public static class Event_Id
    {
        public const int GetProductsInfo = 2001;
        public const int CreateProductOrder = 2002;
        public const int VerifyReceiptDataResult = 2003;
        public const int IAPType_DownloadSuccess = 2004;
        public const int IAPType_DownloadFailed = 2005;
    }
}

namespace Mirenor.TalnoDex
{
    public static class GlobalEventHelper
    {
        /// <summary>
        /// Ids the book page listens to or sends.
        /// </summary>
        public enum Event : uint
        {
            PLAY_MUSIC_RECORD = 1006,       // = GlobalEventId.LISTEN_STORY_ENDED ("bookId#goodsId")
            GOODS_LIST_DATA = 2001,         // = Event_Id.GetProductsInfo
            START_BOOK_DOWNLOAD = 7001,     // = DownloadEvent.DOWNLOAD_PROGRESS
            BOOK_DOWNLOAD_FINISH = 7002,    // = DownloadEvent.DOWNLOAD_FINISH
            BOOK_DOWNLOAD_FAILED = 7003,    // = DownloadEvent.DOWNLOAD_FAILED
        }
    }
}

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
            START_BOOK_DOWNLOAD = 7001,     // BookDownloader dispatches 7001 (progress)
            BOOK_DOWNLOAD_FINISH = 7002,    // BookDownloader dispatches 7002
            BOOK_DOWNLOAD_FAILED = 7003,    // BookDownloader dispatches 7003
        }
    }
}

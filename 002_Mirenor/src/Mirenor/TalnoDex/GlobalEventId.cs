namespace Mirenor.TalnoDex
{
    /// <summary>
    /// Ids of the login and task events. HSSD TaskEventSD.EventId holds these numbers, so each task
    /// listens to the event its sender dispatches.
    /// </summary>
    public static class GlobalEventId
    {
        public const int CHANGE_ROLE_SHAPE = 1005;      // GalleryManager dispatches it with the role id
        public const int LISTEN_STORY_ENDED = 1006;     // AlbumItem dispatches it with "bookId#goodsId"
        public const int SHOW_ALL_AR_TASK = 5010;       // = GlobalEvent.EventId.FOUND_TARGET_MODEL (target name)
        public const int LOGIN_CHANGED = 6001;          // PassportUIPanel dispatches it on login
    }

    /// <summary>
    /// Ids of the AR page and capture events (the callers' other spelling; it shares this file
    /// because two file names may not differ only in case).
    /// </summary>
    public enum GlobalEventID
    {
        AR_SCAN_MODEL = 5002,               // VuforiaARHandler/QRCodeScanner dispatch it with a bool
        AR_STORYSCENE_LOAD = 5005,          // = GlobalEvent.EventId.LOADING_TARGET_MODEL_RESOURCE
        OPEN_BOOK_DETAIL_NEW = 5006,        // = GlobalEvent.EventId.EVENT_SHOW_DOWNLOAD_PANEL (a BookSD)
        AR_STORYSCENE_TOUCH_BEGIN = 5007,
        RECORD_STATE_UPDATE = 5008,
        VIDEO_RECORD_LOCK = 5009,
        VIDEO_RECORD_ROTATION = 8001,       // = GlobalEvent.EventType.ON_SCREEN_SIZE_CHANGED
    }
}

using System;

namespace Mirenor.TalnoDex
{
    /// <summary>
    /// The app-wide event bus: the one EventCenter every screen and manager shares. Listeners take
    /// the payload as object; ids are plain numbers, so every id holder (GlobalEventId,
    /// GlobalEventID, EGlobalEvent, Event_Id, MsgProtocal through EventKey, ...) and the literal
    /// numbers some callers write meet on the same number.
    /// </summary>
    public class GlobalEvent : EventCenter
    {
        private static GlobalEvent mInstance;

        public static GlobalEvent Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new GlobalEvent();
                }
                return mInstance;
            }
        }

        /// <summary>
        /// Ids cast to uint or to EventKey mean the same number as the int EventCenter keys on.
        /// </summary>
        public void AddListener(uint eventId, Action<object> listener, EPriority priority = EPriority.Low)
        {
            AddListener((int)eventId, listener, priority);
        }

        public void AddListener(EventKey eventId, Action<object> listener, EPriority priority = EPriority.Low)
        {
            AddListener((int)eventId, listener, priority);
        }

        public void RemoveListener(uint eventId, Action<object> listener)
        {
            RemoveListener((int)eventId, listener);
        }

        public void RemoveListener(EventKey eventId, Action<object> listener)
        {
            RemoveListener((int)eventId, listener);
        }

        public void Dispatch(uint eventId, object data = null)
        {
            Dispatch((int)eventId, data);
        }

        /// <summary>
        /// AR tracking ids. FOUND_TARGET_MODEL carries the target name and is the same number as
        /// EGlobalEvent.TrackableFound and the task event GlobalEventId.SHOW_ALL_AR_TASK.
        /// </summary>
        public static class EventId
        {
            public const int FOUND_TARGET_MODEL = 5010;                 // = EGlobalEvent.TrackableFound
            public const int LOST_TARGET_MODEL = 5011;                  // = EGlobalEvent.TrackableLost
            public const int LOADING_TARGET_MODEL_RESOURCE = 5005;      // = GlobalEventID.AR_STORYSCENE_LOAD
            public const int EVENT_SHOW_DOWNLOAD_PANEL = 5006;          // = GlobalEventID.OPEN_BOOK_DETAIL_NEW
        }

        public static class EventType
        {
            // = GlobalEventID.VIDEO_RECORD_ROTATION and MsgProtocal.OnScreenOriChange
            public const int ON_SCREEN_SIZE_CHANGED = 8001;
        }
    }
}

using UnityEngine;

namespace Mirenor.TalnoDex
{
    /// <summary>
    /// Reports user actions ("click_play", "enter_ar", ...) to analytics. No analytics service is
    /// wired in this build, so each event is logged.
    /// </summary>
    public class DataCollectHandler : Singleton<DataCollectHandler>
    {
        public void Event(string eventId)
        {
            Debug.Log("[DataCollect] " + eventId);
        }
    }
}

namespace Mirenor.TalnoDex
{
    /// <summary>
    /// Reports user actions ("click_play", "enter_ar", ...) to analytics as Umeng events.
    /// </summary>
    public class DataCollectHandler : Singleton<DataCollectHandler>
    {
        public void Event(string eventId)
        {
            Umeng.Analytics.Event(eventId);
        }
    }
}

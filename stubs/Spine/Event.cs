// Stand-in for spine-csharp (Spine runtime): a keyed event of an animation and its setup data.
namespace Spine
{
    public class EventData
    {
        internal string name;
    }

    public class Event
    {
        internal EventData data;

        public override string ToString()
        {
            return data.name;
        }
    }

    /// <summary>
    /// Fires each keyed event whose time lies in (lastTime, time].
    /// </summary>
    public class EventTimeline : Timeline
    {
        internal float[] frames;
        internal Event[] events;

        public void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha)
        {
            if (firedEvents == null) return;
            for (int i = 0; i < frames.Length; i++)
            {
                if (frames[i] > lastTime && frames[i] <= time) firedEvents.Add(events[i]);
            }
        }
    }
}

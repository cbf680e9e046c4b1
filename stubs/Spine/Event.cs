// Stand-in for spine-csharp (Spine runtime): a keyed event of an animation and its setup data.
namespace Spine
{
    public class EventData
    {
        internal string name;

        public EventData(string name)
        {
            this.name = name;
        }

        public string Name { get { return name; } }
        public int Int { get; set; }
        public float Float { get; set; }
        public string String { get; set; }

        public override string ToString()
        {
            return name;
        }
    }

    public class Event
    {
        internal EventData data;

        public Event(float time, EventData data)
        {
            Time = time;
            this.data = data;
            Int = data.Int;
            Float = data.Float;
            String = data.String;
        }

        public EventData Data { get { return data; } }
        public float Time { get; private set; }
        public int Int { get; set; }
        public float Float { get; set; }
        public string String { get; set; }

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

        public EventTimeline(int frameCount)
        {
            frames = new float[frameCount];
            events = new Event[frameCount];
        }

        public void SetFrame(int frameIndex, Event e)
        {
            frames[frameIndex] = e.Time;
            events[frameIndex] = e;
        }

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

// Stand-in for spine-csharp (Spine runtime): plays animations on numbered tracks. Update(delta)
// advances each track's entry by delta * TimeScale, raises Complete each time an entry reaches
// the end of its animation (every loop for a looping one), and moves on to a queued entry once
// its delay has passed; Start is raised when an entry becomes current and End when it is
// replaced or cleared (a non-looping entry with nothing queued is cleared once it has played
// out). Apply poses a skeleton and raises Event for keyed events passed over.
using System;
using System.Text;

namespace Spine
{
    public class AnimationStateData
    {
        internal SkeletonData skeletonData;

        public AnimationStateData(SkeletonData skeletonData)
        {
            this.skeletonData = skeletonData;
        }
    }

    public class TrackEntry
    {
        internal TrackEntry next;
        internal Animation animation;
        internal bool loop;
        internal float delay, time, lastApplied = -1, endTime, timeScale = 1;

        public override string ToString()
        {
            return animation == null ? "<none>" : animation.name;
        }
    }

    public class AnimationState
    {
        public delegate void StartEndDelegate(AnimationState state, int trackIndex);
        public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);
        public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

        public event StartEndDelegate Start;
        public event StartEndDelegate End;
        public event EventDelegate Event;
        public event CompleteDelegate Complete;

        private readonly AnimationStateData data;
        private readonly ExposedList<TrackEntry> tracks = new ExposedList<TrackEntry>();
        private readonly ExposedList<Event> events = new ExposedList<Event>();
        private float timeScale = 1;

        /// <summary>Length in seconds of an animation the skeleton data does not have.</summary>
        public const float DefaultDuration = 1f;

        public AnimationState(AnimationStateData data)
        {
            if (data == null) throw new ArgumentNullException("data");
            this.data = data;
        }

        public AnimationStateData Data { get { return data; } }
        public float TimeScale { get { return timeScale; } set { timeScale = value; } }

        public void Update(float delta)
        {
            delta *= timeScale;
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry current = tracks.Items[i];
                if (current == null) continue;

                float previous = current.time;
                current.time += delta * current.timeScale;
                float endTime = current.endTime;
                if (current.loop)
                {
                    if (endTime > 0)
                    {
                        int before = (int)(previous / endTime), after = (int)(current.time / endTime);
                        if (after > before && Complete != null) Complete(this, i, after);
                    }
                }
                else if (previous < endTime && current.time >= endTime || endTime <= 0 && previous <= 0 && current.time > 0)
                {
                    if (Complete != null) Complete(this, i, 1);
                }

                // A handler may have replaced or cleared this track.
                if (i >= tracks.Count || tracks.Items[i] != current) continue;
                TrackEntry next = current.next;
                if (next != null && current.time >= next.delay)
                {
                    next.time = current.time - next.delay;
                    current.next = null;
                    SetCurrent(i, next);
                }
                else if (next == null && !current.loop && current.time >= endTime)
                {
                    // A finished non-looping entry with nothing queued leaves its track.
                    ClearTrack(i);
                }
            }
        }

        public void Apply(Skeleton skeleton)
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry current = tracks.Items[i];
                if (current == null) continue;
                events.Clear();
                current.animation.Apply(skeleton, current.lastApplied, current.time, current.loop, events);
                current.lastApplied = current.time;
                for (int n = 0; n < events.Count; n++)
                {
                    if (Event != null) Event(this, i, events.Items[n]);
                }
            }
        }

        public void ClearTracks()
        {
            for (int i = 0; i < tracks.Count; i++) ClearTrack(i);
            tracks.Clear();
        }

        public void ClearTrack(int trackIndex)
        {
            if (trackIndex >= tracks.Count) return;
            TrackEntry current = tracks.Items[trackIndex];
            if (current == null) return;
            tracks.Items[trackIndex] = null;
            if (End != null) End(this, trackIndex);
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            return SetAnimation(trackIndex, FindAnimation(animationName), loop);
        }

        /// <summary>
        /// Plays the animation now on the track, dropping whatever was current or queued there.
        /// </summary>
        public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            if (animation == null) throw new ArgumentNullException("animation");
            TrackEntry entry = NewEntry(animation, loop);
            ExpandToIndex(trackIndex);
            SetCurrent(trackIndex, entry);
            return entry;
        }

        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            return AddAnimation(trackIndex, FindAnimation(animationName), loop, delay);
        }

        /// <summary>
        /// Queues the animation after the track's last entry. delay counts from the start of that
        /// entry; a delay of 0 or less is added to its duration, so the new entry follows it.
        /// </summary>
        public TrackEntry AddAnimation(int trackIndex, Animation animation, bool loop, float delay)
        {
            if (animation == null) throw new ArgumentNullException("animation");
            TrackEntry entry = NewEntry(animation, loop);
            TrackEntry last = ExpandToIndex(trackIndex);
            if (last == null)
            {
                SetCurrent(trackIndex, entry);
                return entry;
            }
            while (last.next != null) last = last.next;
            if (delay <= 0) delay += last.endTime;
            entry.delay = delay;
            last.next = entry;
            return entry;
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            return trackIndex < tracks.Count ? tracks.Items[trackIndex] : null;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry entry = tracks.Items[i];
                if (entry == null) continue;
                if (sb.Length > 0) sb.Append(", ");
                sb.Append(entry.ToString());
            }
            return sb.Length == 0 ? "<none>" : sb.ToString();
        }

        /// <summary>
        /// No skeleton files ship with the app, so a name the skeleton data lacks gets an empty
        /// animation of DefaultDuration seconds (kept in the data), and plays out like any other.
        /// </summary>
        private Animation FindAnimation(string animationName)
        {
            if (animationName == null) throw new ArgumentNullException("animationName");
            SkeletonData skeletonData = data.skeletonData;
            Animation animation = skeletonData == null ? null : skeletonData.FindAnimation(animationName);
            if (animation == null)
            {
                animation = new Animation(animationName, new ExposedList<Timeline>(), DefaultDuration);
                if (skeletonData != null) skeletonData.animations.Add(animation);
            }
            return animation;
        }

        private static TrackEntry NewEntry(Animation animation, bool loop)
        {
            TrackEntry entry = new TrackEntry();
            entry.animation = animation;
            entry.loop = loop;
            entry.endTime = animation.duration;
            return entry;
        }

        private TrackEntry ExpandToIndex(int index)
        {
            while (tracks.Count <= index) tracks.Add(null);
            return tracks.Items[index];
        }

        private void SetCurrent(int index, TrackEntry entry)
        {
            TrackEntry old = tracks.Items[index];
            tracks.Items[index] = entry;
            if (old != null && End != null) End(this, index);
            if (Start != null) Start(this, index);
        }
    }
}

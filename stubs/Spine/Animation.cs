// Stand-in for spine-csharp (Spine runtime): an animation (timelines over a duration), the curve
// easing shared by keyed timelines, and the bone translation timeline.
using System;

namespace Spine
{
    public class Animation
    {
        internal string name;
        internal ExposedList<Timeline> timelines;
        internal float duration;

        public Animation(string name, ExposedList<Timeline> timelines, float duration)
        {
            if (name == null) throw new ArgumentNullException("name");
            this.name = name;
            this.timelines = timelines ?? new ExposedList<Timeline>();
            this.duration = duration;
        }

        /// <summary>
        /// Poses the skeleton at time. Events keyed in (lastTime, time] are added to events; a
        /// looping animation that wrapped past its end also fires the tail of the previous loop.
        /// </summary>
        public void Apply(Skeleton skeleton, float lastTime, float time, bool loop, ExposedList<Event> events)
        {
            Mix(skeleton, lastTime, time, loop, events, 1);
        }

        public void Mix(Skeleton skeleton, float lastTime, float time, bool loop, ExposedList<Event> events, float alpha)
        {
            if (loop && duration > 0)
            {
                if (lastTime >= 0 && (int)(lastTime / duration) < (int)(time / duration))
                {
                    float tail = lastTime % duration;
                    foreach (Timeline timeline in timelines)
                    {
                        if (timeline is EventTimeline) timeline.Apply(skeleton, tail, duration, events, alpha);
                    }
                    lastTime = -1;
                }
                else if (lastTime > 0)
                {
                    lastTime %= duration;
                }
                time %= duration;
            }
            foreach (Timeline timeline in timelines)
            {
                timeline.Apply(skeleton, lastTime, time, events, alpha);
            }
        }

        /// <summary>
        /// values holds frames of step floats, the first of each being the frame time. Returns the
        /// index (a multiple of step) of the first frame whose time is after target. The caller
        /// makes sure target lies between the first and the last frame time.
        /// </summary>
        internal static int binarySearch(float[] values, float target, int step)
        {
            int lo = 1, hi = values.Length / step - 1;
            while (lo < hi)
            {
                int mid = (lo + hi) >> 1;
                if (values[mid * step] > target) hi = mid;
                else lo = mid + 1;
            }
            return lo * step;
        }
    }

    /// <summary>
    /// A keyed timeline whose segments (between frame i and i+1) are linear, stepped or eased by a
    /// cubic bezier from (0,0) to (1,1) with two control points.
    /// </summary>
    public abstract class CurveTimeline : Timeline
    {
        private const float LINEAR = 0, STEPPED = 1;
        private const int SEGMENT = 5;
        private readonly float[] curves;

        protected CurveTimeline(int frameCount)
        {
            if (frameCount <= 0) throw new ArgumentException("frameCount must be > 0: " + frameCount, "frameCount");
            curves = new float[(frameCount - 1) * SEGMENT];
        }

        public abstract void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha);

        /// <summary>
        /// Maps the linear progress (0-1) through segment frameIndex to the eased progress.
        /// </summary>
        public float GetCurvePercent(int frameIndex, float percent)
        {
            int i = frameIndex * SEGMENT;
            float type = curves[i];
            if (type == LINEAR) return percent;
            if (type == STEPPED) return 0;
            float cx1 = curves[i + 1], cy1 = curves[i + 2], cx2 = curves[i + 3], cy2 = curves[i + 4];
            // Find t with x(t) = percent by bisection (x is increasing for control x in 0-1).
            float lo = 0, hi = 1, t = percent;
            for (int n = 0; n < 24; n++)
            {
                t = (lo + hi) * 0.5f;
                if (Bezier(t, cx1, cx2) < percent) lo = t;
                else hi = t;
            }
            return Bezier(t, cy1, cy2);
        }

        private static float Bezier(float t, float c1, float c2)
        {
            float u = 1 - t;
            return 3 * u * u * t * c1 + 3 * u * t * t * c2 + t * t * t;
        }
    }

    /// <summary>
    /// Moves a bone by keyed offsets from its setup position; frames are [time, x, y] triplets.
    /// </summary>
    public class TranslateTimeline : CurveTimeline
    {
        internal int boneIndex;
        internal float[] frames;

        public TranslateTimeline(int frameCount)
            : base(frameCount)
        {
            frames = new float[frameCount * 3];
        }

        public override void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha)
        {
            if (time < frames[0]) return;
            Bone bone = skeleton.bones.Items[boneIndex];
            float x, y;
            if (time >= frames[frames.Length - 3])
            {
                x = frames[frames.Length - 2];
                y = frames[frames.Length - 1];
            }
            else
            {
                int frame = Animation.binarySearch(frames, time, 3);
                float prevTime = frames[frame - 3];
                float percent = (time - prevTime) / (frames[frame] - prevTime);
                percent = GetCurvePercent(frame / 3 - 1, percent < 0 ? 0 : (percent > 1 ? 1 : percent));
                x = frames[frame - 2] + (frames[frame + 1] - frames[frame - 2]) * percent;
                y = frames[frame - 1] + (frames[frame + 2] - frames[frame - 1]) * percent;
            }
            bone.x += (bone.data.x + x - bone.x) * alpha;
            bone.y += (bone.data.y + y - bone.y) * alpha;
        }
    }
}

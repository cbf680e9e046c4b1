/*
 * Frame-polled timer on Unity game time that fires once an interval has elapsed, then restarts
 * from the current time.
 */
using UnityEngine;

public class Countdown
{

    public Countdown (float startTime, float interval)
    {
        this.mLastTime = startTime;
        this.mInterval = interval;
    }

    private float mInterval;
    private float mLastTime;
    private float mStartTime;

    public bool IsOverTime ()
    {
        // The comparison is strict: with a last time of 0 and an interval of 1, this is true only
        // after Time.time passes 1.
        return Time.time - (mLastTime + mInterval) > 0;
    }

    public bool IfCountdownOverThenFlush ()
    {
        if (IsOverTime ()) {
            mLastTime = Time.time;
            return true;
        } else {
            return false;
        }
    }
}

using UnityEngine;

namespace Mirenor.Player
{
    /// <summary>
    /// Native music player of the platform. No native player runs in this build: it decodes and
    /// plays nothing and keeps the state its callers read (playing, paused or stopped, and the
    /// position). TotalTime is 0 because nothing reads the file's length.
    /// </summary>
    public class PlatformAudioPlayer : MonoBehaviour
    {
        private enum State
        {
            Stop,
            Play,
            Pause,
        }

        private State state = State.Stop;

        public float CurTime { get; private set; }

        public float TotalTime { get; private set; }

        public void Play(string filePath)
        {
            Debug.Log("[PlatformAudioPlayer] Play " + filePath);
            CurTime = 0f;
            state = State.Play;
        }

        public void Pause()
        {
            if (state == State.Play)
            {
                state = State.Pause;
            }
        }

        public void Resume()
        {
            if (state == State.Pause)
            {
                state = State.Play;
            }
        }

        public void Stop()
        {
            state = State.Stop;
            CurTime = 0f;
        }

        /// <summary>
        /// Moves to a fraction (0..1) of the track and plays from there.
        /// </summary>
        public void SeekTo(float percent)
        {
            CurTime = Mathf.Clamp01(percent) * TotalTime;
            if (state != State.Stop)
            {
                state = State.Play;
            }
        }

        public bool IsPlaying()
        {
            return state == State.Play;
        }

        public bool IsPause()
        {
            return state == State.Pause;
        }

        public bool IsStop()
        {
            return state == State.Stop;
        }
    }
}

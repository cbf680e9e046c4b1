using UnityEngine;

namespace Mirenor.Player
{
    /// <summary>
    /// Native music player of the platform: Android's MediaPlayer, one for each track played. It
    /// keeps the state its callers read (playing, paused or stopped), which MediaPlayer does not
    /// tell apart; the times come from the player, in seconds.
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

        private AndroidJavaObject player;

        public float CurTime
        {
            get { return player == null ? 0f : player.Call<int>("getCurrentPosition") / 1000f; }
        }

        public float TotalTime
        {
            get { return player == null ? 0f : player.Call<int>("getDuration") / 1000f; }
        }

        public void Play(string filePath)
        {
            Stop();
            player = new AndroidJavaObject("android.media.MediaPlayer");
            player.Call("setDataSource", filePath);
            player.Call("prepare");
            player.Call("start");
            state = State.Play;
        }

        public void Pause()
        {
            if (state == State.Play)
            {
                player.Call("pause");
                state = State.Pause;
            }
        }

        public void Resume()
        {
            if (state == State.Pause)
            {
                player.Call("start");
                state = State.Play;
            }
        }

        public void Stop()
        {
            if (player != null)
            {
                player.Call("stop");
                player.Call("release");
                player = null;
            }
            state = State.Stop;
        }

        /// <summary>
        /// Moves to a fraction (0..1) of the track and plays from there.
        /// </summary>
        public void SeekTo(float percent)
        {
            if (state != State.Stop)
            {
                player.Call("seekTo", (int)(Mathf.Clamp01(percent) * TotalTime * 1000f));
                Resume();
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

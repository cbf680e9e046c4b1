// Stand-in for the Umeng analytics SDK: no service; every call only logs.
using UnityEngine;

namespace Umeng
{
    public class Analytics
    {
        protected static void Log(string what)
        {
            Debug.Log("[Umeng] " + what);
        }

        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            Log("start " + appKey + " " + channelId);
        }

        public static void SetLogEnabled(bool value)
        {
            Log("log " + value);
        }

        public static void Event(string eventId)
        {
            Log("event " + eventId);
        }

        public static void onPause()
        {
            Log("pause");
        }

        public static void onResume()
        {
            Log("resume");
        }

        public static void onKillProcess()
        {
            Log("kill");
        }
    }

    public class GA : Analytics
    {
        public static void StartLevel(string level)
        {
            Log("start level " + level);
        }

        public static void FinishLevel(string level)
        {
            Log("finish level " + level);
        }

        public static void ProfileSignIn(string userId, string provider)
        {
            Log("sign in " + userId + " " + provider);
        }

        public static void ProfileSignOff()
        {
            Log("sign off");
        }
    }
}

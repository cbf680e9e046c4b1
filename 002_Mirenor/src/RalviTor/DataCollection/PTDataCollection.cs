using System;
using UnityEngine;

namespace RalviTor.DataCollection
{
	/// <summary>
	/// Client of the log service: RalviTor's Android plugin, started with the app id, secret key and
	/// version, then handed each tracked event and record.
	/// </summary>
	public class PTDataCollection : MonoBehaviour
	{
		private AndroidJavaClass plugin;

		public void InitPlugin(string appId, string secretKey, string appVersion)
		{
			plugin = new AndroidJavaClass("com.mirenor.ralvitor.datacollection.PTDataCollectionAdapter");
			plugin.CallStatic("Init", PTAndroidInterface.Instance.GetAndroidJavaObj(), appId, secretKey, appVersion);
		}

		public void TrackFinishLaunch()
		{
			Track("TrackFinishLaunch");
		}

		public void TrackAppEnd()
		{
			Track("TrackAppEnd");
		}

		public void TrackAppExit()
		{
			Track("TrackAppExit");
		}

		public void TrackAddSLSInfo(string json)
		{
			Track("TrackAddSLSInfo", json);
		}

		/// <summary>
		/// Whole hours of the device's UTC offset, e.g. 8 for China Standard Time.
		/// </summary>
		public int GetTimeZone()
		{
			return TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).Hours;
		}

		/// <summary>
		/// Before InitPlugin there is no plugin to hand anything to, and nothing is sent.
		/// </summary>
		private void Track(string method, params object[] args)
		{
			if (plugin != null)
			{
				plugin.CallStatic(method, args);
			}
		}
	}
}

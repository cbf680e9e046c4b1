using System;
using UnityEngine;

namespace RalviTor.DataCollection
{
	/// <summary>
	/// Client of the log service. No service is reachable in this build: the plugin keeps its app
	/// id and version and logs each tracked event and record.
	/// </summary>
	public class PTDataCollection : MonoBehaviour
	{
		private string appId;
		private string appVersion;

		public void InitPlugin(string appId, string secretKey, string appVersion)
		{
			this.appId = appId;
			this.appVersion = appVersion;
			Debug.Log("[PTDataCollection] InitPlugin " + appId + " version " + appVersion);
		}

		public void TrackFinishLaunch()
		{
			Track("finish_launch");
		}

		public void TrackAppEnd()
		{
			Track("app_end");
		}

		public void TrackAppExit()
		{
			Track("app_exit");
		}

		public void TrackAddSLSInfo(string json)
		{
			Track("sls_info " + json);
		}

		/// <summary>
		/// Whole hours of the device's UTC offset, e.g. 8 for China Standard Time.
		/// </summary>
		public int GetTimeZone()
		{
			return TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).Hours;
		}

		private void Track(string what)
		{
			Debug.Log("[PTDataCollection] " + appId + "/" + appVersion + " " + what);
		}
	}
}

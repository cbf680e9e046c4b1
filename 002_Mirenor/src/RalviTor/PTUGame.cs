using UnityEngine;
using RalviTor.Core;

namespace RalviTor
{
	/// <summary>
	/// App-level state of the RalviTor framework.
	/// </summary>
	public class PTUGame : PTMonoSingleton<PTUGame>
	{
		/// <summary>
		/// Set once a hot update or resource sync has replaced resources this run.
		/// </summary>
		public bool hasResUpdated = false;

		/// <summary>
		/// The id the servers know this device by.
		/// </summary>
		public string mirenorUniqueDeviceId
		{
			get { return SystemInfo.deviceUniqueIdentifier; }
		}
	}
}

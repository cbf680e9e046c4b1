using UnityEngine;

namespace RalviTor.Core
{
	/// <summary>
	/// Cross-platform native calls of the RalviTor framework, answered here without a device: the
	/// version comes from the player settings and the camera is taken as permitted.
	/// </summary>
	public static class PTUniInterface
	{
		public static string GetAppVersion()
		{
			return Application.version;
		}

		/// <summary>
		/// iOS build number or Android versionCode of the installed package; this build is number 1.
		/// </summary>
		public static string GetBuildNumOrVersionCode()
		{
			return "1";
		}

		public static bool HasCameraPermission()
		{
			return true;
		}

		/// <summary>
		/// Would show a native dialog leading to the camera settings; only logged here.
		/// </summary>
		public static void GotoCameraPermissionSettingView(string title, string confirm, string cancel)
		{
			Debug.Log("[PTUniInterface] GotoCameraPermissionSettingView: " + title + " [" + confirm + "] [" + cancel + "]");
		}
	}
}

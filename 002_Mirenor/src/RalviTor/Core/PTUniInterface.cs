using UnityEngine;

namespace RalviTor.Core
{
	/// <summary>
	/// Cross-platform native calls of the RalviTor framework: the version from the player settings,
	/// the rest through the Android activity (PTAndroidInterface).
	/// </summary>
	public static class PTUniInterface
	{
		public static string GetAppVersion()
		{
			return Application.version;
		}

		/// <summary>
		/// iOS build number or Android versionCode of the installed package.
		/// </summary>
		public static string GetBuildNumOrVersionCode()
		{
			AndroidJavaObject activity = PTAndroidInterface.Instance.GetAndroidJavaObj();
			AndroidJavaObject info = activity.Call<AndroidJavaObject>("getPackageManager").Call<AndroidJavaObject>("getPackageInfo", activity.Call<string>("getPackageName"), 0);
			return info.Get<int>("versionCode").ToString();
		}

		/// <summary>
		/// Android's checkSelfPermission answers 0 (PERMISSION_GRANTED) for a granted permission.
		/// </summary>
		public static bool HasCameraPermission()
		{
			return PTAndroidInterface.Instance.GetAndroidJavaObj().Call<int>("checkSelfPermission", "android.permission.CAMERA") == 0;
		}

		/// <summary>
		/// Shows the activity's native dialog leading to the camera settings.
		/// </summary>
		public static void GotoCameraPermissionSettingView(string title, string confirm, string cancel)
		{
			PTAndroidInterface.Instance.CallMethod("GotoCameraPermissionSettingView", title, confirm, cancel);
		}
	}
}

//透明activity
using UnityEngine;


public static class TransparentActivity
{
	public static void Create()
	{
		// Gets the current activity from Unity's player class and passes it to the Java class's
		// static startActivity; this runs only on an Android player.
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject context = unity.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass cls = new AndroidJavaClass("com.mirenor.modou.cn.TransparentActivity");

		cls.CallStatic("startActivity", context);

		Debug.Log("TransparentActivity Create");
	}
}

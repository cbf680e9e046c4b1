using UnityEngine;

/// <summary>
/// Bridge to the RalviTor Android plugin: the app's forked UnityPlayerActivity, whose methods the
/// app calls by name.
/// </summary>
public class PTAndroidInterface : Singleton<PTAndroidInterface>
{
    private AndroidJavaObject m_Activity;

    public void CallMethod(string methodName, params object[] args)
    {
        GetAndroidJavaObj().Call(methodName, args);
    }

    /// <summary>
    /// The plugin's Java object: the current activity, also the context other plugins are given.
    /// </summary>
    public AndroidJavaObject GetAndroidJavaObj()
    {
        if (m_Activity == null)
        {
            m_Activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
        return m_Activity;
    }

    /// <summary>
    /// Asks the activity to re-layout for the soft keyboard.
    /// </summary>
    public void ExecuteKeyboardAdjust()
    {
        CallMethod("ExecuteKeyboardAdjust");
    }

    /// <summary>
    /// Device model family ("Paibot", "Paipad" on the vendor's own hardware); any other answer
    /// means the app is not on a Paibot.
    /// </summary>
    public string GetPTDeviceType()
    {
        return GetAndroidJavaObj().Call<string>("GetPTDeviceType");
    }
}

using UnityEngine;

/// <summary>
/// Bridge to the RalviTor Android plugin. This build runs with no device behind it: every call is
/// logged and answers the plugin's "nothing there" value.
/// </summary>
public class PTAndroidInterface : Singleton<PTAndroidInterface>
{
    public void CallMethod(string methodName, params object[] args)
    {
        Debug.Log("[PTAndroidInterface] CallMethod " + methodName + " (" + (args == null ? 0 : args.Length) + " args): no device");
    }

    /// <summary>
    /// The plugin's Java object; null with no device.
    /// </summary>
    public AndroidJavaObject GetAndroidJavaObj()
    {
        Debug.Log("[PTAndroidInterface] GetAndroidJavaObj: no device");
        return null;
    }

    /// <summary>
    /// Asks the activity to re-layout for the soft keyboard; nothing to adjust with no device.
    /// </summary>
    public void ExecuteKeyboardAdjust()
    {
        Debug.Log("[PTAndroidInterface] ExecuteKeyboardAdjust: no device");
    }

    /// <summary>
    /// Device model family ("Paibot", "Paipad" on the vendor's own hardware); empty on any other
    /// device, so the app is not treated as a Paibot.
    /// </summary>
    public string GetPTDeviceType()
    {
        return string.Empty;
    }
}

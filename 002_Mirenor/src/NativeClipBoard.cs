/*
 * Copies text to the Android clipboard: the current activity supplies the clipboard service, which
 * is then given a plain-text clip.
 */
using UnityEngine;

/// <summary>
/// Device clipboard: Android's ClipboardManager, reached through the activity.
/// </summary>
public static class NativeClipBoard
{
    public static void CopyToClipboard(string text)
    {
        AndroidJavaObject clipboard = PTAndroidInterface.Instance.GetAndroidJavaObj().Call<AndroidJavaObject>("getSystemService", "clipboard");
        // The first argument only labels the clip; the copied text is the second.
        AndroidJavaObject clip = new AndroidJavaClass("android.content.ClipData").CallStatic<AndroidJavaObject>("newPlainText", "text", text);
        clipboard.Call("setPrimaryClip", clip);
    }
}

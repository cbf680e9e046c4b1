/*
 * Maps the running platform to the folder name used for asset bundles. Platforms not listed,
 * including the editor, yield null, so callers must handle a null name.
 */
using UnityEngine;

namespace RalviTor.AssetBundles
{
  public class ABUtility
  {

    public static string GetPlatformName()
    {
      return GetPlatformForAssetBundles(Application.platform);
    }

    private static string GetPlatformForAssetBundles(RuntimePlatform platform)
    {
      switch(platform)
      {
      case RuntimePlatform.Android:
        return "Android";
      case RuntimePlatform.IPhonePlayer:
        return "iOS";
      case RuntimePlatform.WebGLPlayer:
        return "WebGL";
      // Both web player platforms share one name.
      case RuntimePlatform.OSXWebPlayer:
      case RuntimePlatform.WindowsWebPlayer:
        return "WebPlayer";
      case RuntimePlatform.WindowsPlayer:
        return "Windows";
      case RuntimePlatform.OSXPlayer:
        return "OSX";
      default:
        return null;
      }
    }
  }
}

/*
 * Static facade that forwards asset and bundle loads to the PTResourceManager singleton, with each
 * method fixing the asset type to GameObject, Sprite or Texture. Synchronous loads return the
 * asset directly, while async loads report through an Action taking a bool plus the loaded object.
 * Unloading goes through a static PTResourceManager method rather than the instance.
 */
using System;
using RalviTor.Core;
using RalviTor.AssetBundles;

public class DranoTecResourceManager
{
	public static UnityEngine.GameObject LoadAssetGameObject(string assetBundleName, string assetName)
	{
		return PTMonoSingleton<PTResourceManager>.Instance.LoadAsset<UnityEngine.GameObject>(assetBundleName, assetName);
	}

	public static UnityEngine.Sprite LoadAssetSprite(string assetBundleName, string assetName)
	{
		return PTMonoSingleton<PTResourceManager>.Instance.LoadAsset<UnityEngine.Sprite>(assetBundleName, assetName);
	}

	public static void LoadAssetAsyncTexture(string assetBundleName, string assetName, Action<bool, UnityEngine.Texture> action)
	{
		PTMonoSingleton<PTResourceManager>.Instance.LoadAssetAsync<UnityEngine.Texture>(assetBundleName, assetName, action);
	}

	public static void LoadAssetAsyncGameObject(string assetBundleName, string assetName, Action<bool, UnityEngine.GameObject> action)
	{
		PTMonoSingleton<PTResourceManager>.Instance.LoadAssetAsync<UnityEngine.GameObject>(assetBundleName, assetName, action);
	}

	public static void LoadAssetBundleAsync(string assetBundleName, Action<bool, UnityEngine.AssetBundle> action)
	{
		PTMonoSingleton<PTResourceManager>.Instance.LoadAssetBundleAsync(assetBundleName, action);
	}

	public static void LoadAssetBundle(string assetBundleName)
	{
		// Passes false as the second argument; PTResourceManager defines what that flag changes.
		PTMonoSingleton<PTResourceManager>.Instance.LoadAssetBundle(assetBundleName, false);
	}

	public static void UnLoadAssetBundle(string assetBundleName, bool force)
	{
		PTResourceManager.UnloadAssetBundle(assetBundleName, force);
	}
}

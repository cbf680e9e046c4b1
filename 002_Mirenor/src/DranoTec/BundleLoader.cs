using UnityEngine;
using RalviTor.AssetBundles;

namespace DranoTec
{
    /// <summary>
    /// Loads one bundle (bundleName, set right after AddComponent) when it starts; IsLoaded turns
    /// true once the load has ended, a failed one included (the failure is logged), so
    /// BundlesLoader never waits on a bundle that cannot come.
    /// </summary>
    public class BundleLoader : MonoBehaviour
    {
        public string bundleName;

        public bool IsLoaded { get; private set; }

        void Start()
        {
            PTResourceManager.Instance.LoadAssetBundleAsync(bundleName, (success, bundle) =>
            {
                if (!success)
                {
                    Debug.LogError("BundleLoader: failed to load " + bundleName);
                }
                IsLoaded = true;
            });
        }
    }
}

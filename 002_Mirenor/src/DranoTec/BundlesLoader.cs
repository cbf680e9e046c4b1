/*
 * Adds one BundleLoader component per name in bundleNames to its own GameObject at Start, then
 * polls those loaders every frame. Each loader reporting IsLoaded is destroyed; on the first frame
 * where every loader found reports loaded, the Loaded event fires and this GameObject is
 * destroyed. With no loaders attached, nothing is checked and Loaded is not raised.
 */
using UnityEngine;

namespace DranoTec
{
    public class BundlesLoader : MonoBehaviour
    {
        public string[] bundleNames;

        public delegate void LoadEventHandler();

        public event LoadEventHandler Loaded;

        /// <summary>
        /// Returns early when a BundleLoader for this name already exists, so a name repeated in
        /// bundleNames yields one loader.
        /// </summary>
        private void AddBundle(string name)
        {
            BundleLoader[] loaders = this.gameObject.GetComponents<BundleLoader>();
            for (int i = 0; i < loaders.Length; i++)
            {
                if (loaders[i].bundleName.Equals(name))
                {
                    return;
                }
            }

            BundleLoader loader = this.gameObject.AddComponent<BundleLoader>();
            loader.bundleName = name;
        }

        // Use this for initialization
        void Start()
        {
            percent = 0;
            if (bundleNames != null)
            {
                for (int i = 0; i < bundleNames.Length; i++)
                {
                    AddBundle(bundleNames[i]);
                }
            }
        }

        private float percent;

        // Update is called once per frame
        void Update()
        {
            BundleLoader[] loaders = this.gameObject.GetComponents<BundleLoader>();
            Debug.Log(loaders.Length);
            if (loaders.Length > 0)
            {
                // Counts loaders still waiting, so zero means every loader found this frame is
                // done.
                int loaded = 0;
                for (int i = 0; i < loaders.Length; i++)
                {
                    if (loaders[i].IsLoaded)
                    {
                        // Destroy takes effect after the frame, so finished loaders are gone from
                        // the next frame's GetComponents result.
                        Destroy(loaders[i]);
                    }
                    else
                    {
                        loaded++;
                    }
                }
                if (percent <= bundleNames.Length - loaded / bundleNames.Length)
                {
                    percent += Time.deltaTime;
                }
                if (loaded <= 0)
                {
                    OnLoaded();
                }
            }
        }

        public void OnLoaded()
        {
            Debug.Log("Loaded");
            if (Loaded != null)
            {
                Loaded();
            }
            Destroy(this.gameObject);
        }
    }

}

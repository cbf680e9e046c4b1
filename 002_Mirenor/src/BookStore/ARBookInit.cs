using RalviTor.Core;
using RalviTor.AssetBundles;
using System;
using LuaInterface;
using DranoTec;
using UnityEngine;

namespace BookStore
{

    public class ARBookInit : MonoBehaviour
    {

        private static string LuaEnterFile = "BookStore/BookStoreMain.lua";
        private static string BookLuaEnterFile = "{0}/Init.lua";//前端资源入口

        public Transform _canves;


        [Space(20)]
        public UVCaptureHandler _uvCapturehandler;
        /// <summary>
        /// 加载的ab包名
        /// </summary>
        public string loadBundleName = "AP00";
        /// <summary>
        /// 加载的prefab包名
        /// </summary>
        public string loadBundlePrefabName = "P00";
        /// <summary>
        /// 加载的ab包名
        /// </summary>
		public string loadBundleName2 = string.Empty;
        /// <summary>
        /// 加载的prefab包名
        /// </summary>
		public string loadBundlePrefabName2 = string.Empty;

        /// <summary>
        /// 需要加载的书籍包
        /// </summary>
        public string[] bundles=new string[]{"core","DranoTec", "BookStore"};


        public void Awake()
        {

            PTResourceManager.Instance.Initialize();
            LuaMain.getInstance();
        }

        void Start()
        {            
            UnzipAllModule ();
        }

        private void StartShowModel() {

            Initialize(loadBundleName, loadBundlePrefabName,bundles);

            if (loadBundleName2 != null && loadBundlePrefabName2 != null && !loadBundleName2.Equals(string.Empty) && !loadBundlePrefabName2.Equals(string.Empty))
            {
                PTResourceManager.Instance.LoadAssetBundle(loadBundleName2 ,false);
                GameObject go = PTResourceManager.Instance.LoadAsset<GameObject>(loadBundleName2, loadBundlePrefabName2);
                GameObject showGo = GameObject.Instantiate(go);
                showGo.name = loadBundlePrefabName2;

                showGo.transform.SetParent(_canves);
                showGo.transform.localPosition = Vector3.zero;
                showGo.transform.localRotation = Quaternion.identity;
                showGo.transform.localScale = Vector3.one;
                RectTransform rectTransform = showGo.GetComponent<RectTransform>();
                rectTransform.offsetMin = new Vector2(0, 0);
                rectTransform.offsetMax = new Vector2(0, 0);

            }
        }
        /// <summary>
        /// 初始化书籍资源
        /// </summary>
        public void Initialize(string bundleName, string prefabBundleName,string[] packages)
        {

            foreach (string v in packages) {
                string bookName = v;
                if(!bookName.Equals("core") && !bookName.Equals("DranoTec") && !bookName.Equals("BookStore") ){
                    

                    LuaMain.AddSearchPath(string.Format("Books/{0}/{1}_Lua",bookName,bookName));
                    LuaMain.getInstance().DoFile("Init.lua");
                }

            }
            PTResourceManager.Instance.LoadAssetBundle(bundleName,false);
            GameObject go = PTResourceManager.Instance.LoadAsset<GameObject>(bundleName, prefabBundleName);

            GameObject temGo = GameObject.Instantiate(go);
            temGo.name = prefabBundleName;

        }



        public void Dispose()
        {
            LuaMain.Dispose();
        }
        public void UnzipAllModule()
        {
            UnzipModule("ToLua", (toLuaDone) => {
                UnzipModule("DranoTec", (dranoTecDone) => {

                    UnzipModule("BookStore", (bookStoreDone) => {
                        UnzipModule("modou", (modouDone) => {
                            StartShowModel();
                        });
                    });
                });
            });

        }
        public void UnzipModule(string moduleName, Action<bool> finish)
        {
            string zipName = moduleName + "_Lua.zip";
            string assetPath = null;
#if UNITY_EDITOR
            assetPath = "file://" + Application.streamingAssetsPath + "/AssetBundles/" + Application.platform.ToString() + "/" + zipName;
#elif UNITY_ANDROID && !UNITY_EDITOR
		    assetPath = "jar:file://" + Application.streamingAssetsPath + "/AssetBundles/"+Application.platform.ToString()+"/"+zipName;
#elif UNITY_IPHONE&& !UNITY_EDITOR
		    assetPath = "file://" + Application.streamingAssetsPath+"/AssetBundles/"+Application.platform.ToString()+"/"+zipName;
#endif
            ZipManager.Instance.UnzipFileToPath(assetPath, Application.persistentDataPath + "/Lua", (succes) => {
                if (finish != null)
                {
                    finish(succes);
                }
            });
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace RalviTor.AssetBundles
{
	/// <summary>
	/// Loads bundles from the folder set by SetSourceAssetBundleURL (the bundle name is its path
	/// under that folder, matched without regard to case) together with the dependencies that the
	/// manifest of the bundle's folder lists: the platform manifest ("Android") for top-level
	/// bundles, and each book's manifest ("books/&lt;book&gt;/Android", read by LoadManifest) for the
	/// bundles under that book. Names are kept in lower case. The component drives the operations
	/// handed out by the async calls, one step per frame; a failed load ends its operation with a
	/// null asset and logs the reason.
	/// </summary>
	public class AssetBundleManager : MonoBehaviour
	{
		public const string ManifestAssetName = "AssetBundleManifest";

		static AssetBundleManager s_Instance;
		static string s_BaseDownloadingURL = "";
		static Dictionary<string, AssetBundle> s_LoadedAssetBundles = new Dictionary<string, AssetBundle>();
		static Dictionary<string, AssetBundleManifest> s_Manifests = new Dictionary<string, AssetBundleManifest>();
		static List<AssetBundleLoadOperation> s_InProgressOperations = new List<AssetBundleLoadOperation>();

		/// <summary>
		/// The bundle folder, always ending with "/".
		/// </summary>
		public static string BaseDownloadingURL
		{
			get { return s_BaseDownloadingURL; }
			set { s_BaseDownloadingURL = string.IsNullOrEmpty(value) || value.EndsWith("/") ? value : value + "/"; }
		}

		public static void SetSourceAssetBundleURL(string absolutePath)
		{
			BaseDownloadingURL = absolutePath;
		}

		/// <summary>
		/// Bundles are always read from files; there is no editor simulation mode.
		/// </summary>
		public static bool IsEditorSimulate()
		{
			return false;
		}

		/// <summary>
		/// Starts reading the platform manifest; the operation is done once it is read.
		/// </summary>
		public static AssetBundleLoadManifestOperation Initialize()
		{
			EnsureInstance();
			AssetBundleLoadManifestOperation operation = new AssetBundleLoadManifestOperation(ABUtility.GetPlatformName());
			s_InProgressOperations.Add(operation);
			return operation;
		}

		public static void InitializeSync()
		{
			EnsureInstance();
			LoadManifest(ABUtility.GetPlatformName());
		}

		/// <summary>
		/// Reads the manifest bundle at manifestPath (e.g. "Android" or "books/book1/Android") and
		/// makes it the dependency table of that path's folder, replacing an older one. Returns false
		/// when the bundle or its manifest asset is missing.
		/// </summary>
		public static bool LoadManifest(string manifestPath)
		{
			AssetBundle loaded;
			AssetBundle bundle = null;
			if (s_LoadedAssetBundles.TryGetValue(Key(manifestPath), out loaded))
			{
				bundle = loaded;
			}
			else
			{
				string file = FindFile(manifestPath);
				bundle = file != null ? AssetBundle.LoadFromFile(file) : null;
			}
			AssetBundleManifest manifest = bundle != null ? bundle.LoadAsset<AssetBundleManifest>(ManifestAssetName) : null;
			if (bundle != null && loaded == null)
			{
				bundle.Unload(false);
			}
			if (manifest == null)
			{
				Debug.LogError("AssetBundleManager: no manifest at " + BaseDownloadingURL + manifestPath);
				return false;
			}
			s_Manifests[FolderOf(Key(manifestPath))] = manifest;
			return true;
		}

		/// <summary>
		/// All dependencies of a bundle, as bundle names beside it, from its folder's manifest.
		/// </summary>
		public static string[] GetAllDependencies(string assetBundleName)
		{
			string key = Key(assetBundleName);
			string folder = FolderOf(key);
			AssetBundleManifest manifest;
			if (!s_Manifests.TryGetValue(folder, out manifest) || manifest == null)
			{
				return new string[0];
			}
			string[] deps = manifest.GetAllDependencies(key.Substring(folder.Length));
			if (deps == null)
			{
				return new string[0];
			}
			string[] result = new string[deps.Length];
			for (int i = 0; i < deps.Length; i++)
			{
				result[i] = folder + deps[i].ToLowerInvariant();
			}
			return result;
		}

		/// <summary>
		/// Loads the bundle now (with its dependencies unless it is a manifest bundle) if it is not
		/// in memory. Returns null on failure, which is logged.
		/// </summary>
		public static AssetBundle LoadAssetBundleSync(string assetBundleName, bool isLoadingAssetBundleManifest)
		{
			if (!isLoadingAssetBundleManifest)
			{
				foreach (string dep in GetAllDependencies(assetBundleName))
				{
					LoadBundle(dep);
				}
			}
			return LoadBundle(assetBundleName);
		}

		/// <summary>
		/// Loads the asset now, loading its bundle first if needed. Null when either is missing.
		/// </summary>
		public static T LoadAsset<T>(string assetBundleName, string assetName, Type type) where T : Object
		{
			AssetBundle bundle = LoadAssetBundleSync(assetBundleName, false);
			if (bundle == null)
			{
				return null;
			}
			if (type == typeof(AssetBundle) || assetName == null)
			{
				return bundle as T;
			}
			T asset = bundle.LoadAsset(assetName, type) as T;
			if (asset == null)
			{
				Debug.LogError("AssetBundleManager: no asset " + assetName + " in " + assetBundleName);
			}
			return asset;
		}

		/// <summary>
		/// Loads on a later frame. With type AssetBundle (or no asset name) the asset is the bundle.
		/// </summary>
		public static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, Type type)
		{
			EnsureInstance();
			AssetBundleLoadAssetOperationFull operation = new AssetBundleLoadAssetOperationFull(assetBundleName, assetName, type);
			s_InProgressOperations.Add(operation);
			return operation;
		}

		/// <summary>
		/// Loads the bundle, then the scene levelName through SceneManager.
		/// </summary>
		public static AssetBundleLoadOperation LoadLevelAsync(string assetBundleName, string levelName, bool isAdditive)
		{
			EnsureInstance();
			AssetBundleLoadLevelOperation operation = new AssetBundleLoadLevelOperation(assetBundleName, levelName, isAdditive);
			s_InProgressOperations.Add(operation);
			return operation;
		}

		/// <summary>
		/// Unloads the bundle and each dependency (force also destroys the assets loaded from them).
		/// </summary>
		public static void UnloadAssetBundle(string assetBundleName, bool force)
		{
			UnloadBundle(Key(assetBundleName), force);
			foreach (string dep in GetAllDependencies(assetBundleName))
			{
				UnloadBundle(dep, force);
			}
		}

		public static void ForceUnloadAll()
		{
			foreach (AssetBundle loaded in s_LoadedAssetBundles.Values)
			{
				loaded.Unload(true);
			}
			s_LoadedAssetBundles.Clear();
		}

		/// <summary>
		/// Loading reads a local file at once, so a bundle is either in memory (1) or not (0).
		/// </summary>
		public static float GetDownLoadProgress(string assetBundleName)
		{
			return s_LoadedAssetBundles.ContainsKey(Key(assetBundleName)) ? 1f : 0f;
		}

		static AssetBundle LoadBundle(string assetBundleName)
		{
			string key = Key(assetBundleName);
			AssetBundle loaded;
			if (s_LoadedAssetBundles.TryGetValue(key, out loaded))
			{
				return loaded;
			}
			string file = FindFile(key);
			AssetBundle bundle = file != null ? AssetBundle.LoadFromFile(file) : null;
			if (bundle == null)
			{
				Debug.LogError(file == null ? "AssetBundle not found: " + BaseDownloadingURL + assetBundleName
					: "AssetBundle could not be read: " + file);
				return null;
			}
			s_LoadedAssetBundles[key] = bundle;
			return bundle;
		}

		static void UnloadBundle(string key, bool force)
		{
			AssetBundle loaded;
			if (!s_LoadedAssetBundles.TryGetValue(key, out loaded))
			{
				return;
			}
			loaded.Unload(force);
			s_LoadedAssetBundles.Remove(key);
		}

		static string Key(string assetBundleName)
		{
			return assetBundleName.Replace('\\', '/').ToLowerInvariant();
		}

		static string FolderOf(string key)
		{
			return key.Substring(0, key.LastIndexOf('/') + 1);
		}

		/// <summary>
		/// The file for a bundle path under BaseDownloadingURL, each path part matched ignoring
		/// case; null when there is none.
		/// </summary>
		static string FindFile(string relativePath)
		{
			string path = BaseDownloadingURL + relativePath;
			if (File.Exists(path))
			{
				return path;
			}
			string current = BaseDownloadingURL.TrimEnd('/');
			foreach (string part in relativePath.Split('/'))
			{
				if (!Directory.Exists(current))
				{
					return null;
				}
				string next = null;
				foreach (string entry in Directory.GetFileSystemEntries(current))
				{
					if (string.Equals(Path.GetFileName(entry), part, StringComparison.OrdinalIgnoreCase))
					{
						next = entry;
						break;
					}
				}
				if (next == null)
				{
					return null;
				}
				current = next;
			}
			return File.Exists(current) ? current : null;
		}

		static void EnsureInstance()
		{
			if (s_Instance == null)
			{
				GameObject go = new GameObject("AssetBundleManager");
				DontDestroyOnLoad(go);
				s_Instance = go.AddComponent<AssetBundleManager>();
			}
		}

		void Update()
		{
			for (int i = 0; i < s_InProgressOperations.Count;)
			{
				if (!s_InProgressOperations[i].Update())
				{
					s_InProgressOperations.RemoveAt(i);
				}
				else
				{
					i++;
				}
			}
		}

		/// <summary>
		/// The manager lives for the whole run; when it goes (the engine is reset) every bundle,
		/// manifest and pending operation goes with it.
		/// </summary>
		void OnDestroy()
		{
			if (!ReferenceEquals(s_Instance, this))
			{
				return;
			}
			ForceUnloadAll();
			s_Manifests.Clear();
			s_InProgressOperations.Clear();
			s_Instance = null;
		}
	}

	/// <summary>
	/// Loads a bundle (as LoadAssetBundleSync does) on its first step, then
	/// the asset from it.
	/// </summary>
	public class AssetBundleLoadAssetOperationFull : AssetBundleLoadAssetOperation
	{
		protected string m_AssetBundleName;
		protected string m_AssetName;
		protected Type m_Type;
		protected Object m_Asset;
		bool m_Done;

		public AssetBundleLoadAssetOperationFull(string bundleName, string assetName, Type type)
		{
			m_AssetBundleName = bundleName;
			m_AssetName = assetName;
			m_Type = type;
		}

		public override T GetAsset<T>()
		{
			return m_Asset as T;
		}

		public override bool Update()
		{
			if (m_Done)
			{
				return false;
			}
			AssetBundle bundle = AssetBundleManager.LoadAssetBundleSync(m_AssetBundleName, false);
			if (bundle != null)
			{
				if (m_Type == typeof(AssetBundle) || m_AssetName == null)
				{
					m_Asset = bundle;
				}
				else
				{
					m_Asset = bundle.LoadAsset(m_AssetName, m_Type);
					if (m_Asset == null)
					{
						Debug.LogError("No asset " + m_AssetName + " in " + m_AssetBundleName);
					}
				}
			}
			m_Done = true;
			return false;
		}

		public override bool IsDone()
		{
			return m_Done;
		}
	}

	/// <summary>
	/// Loads the bundle, then waits for SceneManager to load the scene.
	/// </summary>
	public class AssetBundleLoadLevelOperation : AssetBundleLoadOperation
	{
		protected string m_AssetBundleName;
		protected string m_LevelName;
		protected bool m_IsAdditive;
		protected AsyncOperation m_Request;
		bool m_Failed;

		public AssetBundleLoadLevelOperation(string assetbundleName, string levelName, bool isAdditive)
		{
			m_AssetBundleName = assetbundleName;
			m_LevelName = levelName;
			m_IsAdditive = isAdditive;
		}

		public override bool Update()
		{
			if (m_Request != null || m_Failed)
			{
				return false;
			}
			if (AssetBundleManager.LoadAssetBundleSync(m_AssetBundleName, false) == null)
			{
				m_Failed = true;
				return false;
			}
			m_Request = SceneManager.LoadSceneAsync(m_LevelName, m_IsAdditive ? LoadSceneMode.Additive : LoadSceneMode.Single);
			if (m_Request == null)
			{
				Debug.LogError("Scene " + m_LevelName + " could not be loaded");
				m_Failed = true;
			}
			return false;
		}

		public override bool IsDone()
		{
			return m_Failed || (m_Request != null && m_Request.isDone);
		}
	}
}

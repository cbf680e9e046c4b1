using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace RalviTor.AssetBundles
{
	/// <summary>
	/// A bundle in memory and how many explicit loads hold it.
	/// </summary>
	public class LoadedAssetBundle
	{
		public AssetBundle m_AssetBundle;
		public int m_ReferencedCount;

		public LoadedAssetBundle(AssetBundle assetBundle)
		{
			m_AssetBundle = assetBundle;
			m_ReferencedCount = 1;
		}
	}

	/// <summary>
	/// Loads bundles from the folder set by SetSourceAssetBundleURL (the bundle name is its path
	/// under that folder, matched without regard to case) together with the dependencies that the
	/// manifest of the bundle's folder lists: the platform manifest ("Android") for top-level
	/// bundles, and each book's manifest ("books/&lt;book&gt;/Android", read by LoadManifest) for the
	/// bundles under that book. Names are kept in lower case. The component drives the operations
	/// handed out by the async calls, one step per frame; a failed load ends its operation with a
	/// null asset and leaves the reason in GetLoadedAssetBundle's error.
	/// </summary>
	public class AssetBundleManager : MonoBehaviour
	{
		public const string ManifestAssetName = "AssetBundleManifest";

		static AssetBundleManager s_Instance;
		static string s_BaseDownloadingURL = "";
		static Dictionary<string, LoadedAssetBundle> s_LoadedAssetBundles = new Dictionary<string, LoadedAssetBundle>();
		static Dictionary<string, string> s_Errors = new Dictionary<string, string>();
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
			LoadedAssetBundle loaded;
			AssetBundle bundle = null;
			if (s_LoadedAssetBundles.TryGetValue(Key(manifestPath), out loaded))
			{
				bundle = loaded.m_AssetBundle;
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
		/// Loads the bundle now (with its dependencies unless it is a manifest bundle) and counts one
		/// more reference on each. Returns null on failure; the error is kept for the bundle.
		/// </summary>
		public static AssetBundle LoadAssetBundleSync(string assetBundleName, bool isLoadingAssetBundleManifest)
		{
			if (!isLoadingAssetBundleManifest)
			{
				foreach (string dep in GetAllDependencies(assetBundleName))
				{
					LoadBundle(dep, true);
				}
			}
			LoadedAssetBundle loaded = LoadBundle(assetBundleName, true);
			return loaded != null ? loaded.m_AssetBundle : null;
		}

		/// <summary>
		/// The loaded bundle once it and all its dependencies are in memory; null while any is
		/// missing. error names the first bundle of them that failed.
		/// </summary>
		public static LoadedAssetBundle GetLoadedAssetBundle(string assetBundleName, out string error)
		{
			string key = Key(assetBundleName);
			if (s_Errors.TryGetValue(key, out error))
			{
				return null;
			}
			LoadedAssetBundle loaded;
			if (!s_LoadedAssetBundles.TryGetValue(key, out loaded))
			{
				return null;
			}
			foreach (string dep in GetAllDependencies(key))
			{
				if (s_Errors.TryGetValue(dep, out error))
				{
					return null;
				}
				if (!s_LoadedAssetBundles.ContainsKey(dep))
				{
					return null;
				}
			}
			return loaded;
		}

		/// <summary>
		/// Loads the asset now, loading its bundle first if needed. Null when either is missing.
		/// </summary>
		public static T LoadAsset<T>(string assetBundleName, string assetName, Type type) where T : Object
		{
			AssetBundle bundle = EnsureLoaded(assetBundleName);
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
		/// Drops one reference from the bundle and each dependency; one with none left, or every one
		/// when force is set, is unloaded (force also destroys the assets loaded from it).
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
			foreach (LoadedAssetBundle loaded in s_LoadedAssetBundles.Values)
			{
				loaded.m_AssetBundle.Unload(true);
			}
			s_LoadedAssetBundles.Clear();
			s_Errors.Clear();
		}

		/// <summary>
		/// Loading reads a local file at once, so a bundle is either in memory (1) or not (0).
		/// </summary>
		public static float GetDownLoadProgress(string assetBundleName)
		{
			return s_LoadedAssetBundles.ContainsKey(Key(assetBundleName)) ? 1f : 0f;
		}

		/// <summary>
		/// Loads the bundle and its dependencies if they are not in memory, without adding a
		/// reference to those already loaded.
		/// </summary>
		internal static AssetBundle EnsureLoaded(string assetBundleName)
		{
			foreach (string dep in GetAllDependencies(assetBundleName))
			{
				LoadBundle(dep, false);
			}
			LoadedAssetBundle loaded = LoadBundle(assetBundleName, false);
			return loaded != null ? loaded.m_AssetBundle : null;
		}

		static LoadedAssetBundle LoadBundle(string assetBundleName, bool addReference)
		{
			string key = Key(assetBundleName);
			LoadedAssetBundle loaded;
			if (s_LoadedAssetBundles.TryGetValue(key, out loaded))
			{
				if (addReference)
				{
					loaded.m_ReferencedCount++;
				}
				return loaded;
			}
			s_Errors.Remove(key);
			string file = FindFile(key);
			AssetBundle bundle = file != null ? AssetBundle.LoadFromFile(file) : null;
			if (bundle == null)
			{
				string error = file == null ? "AssetBundle not found: " + BaseDownloadingURL + assetBundleName
					: "AssetBundle could not be read: " + file;
				s_Errors[key] = error;
				Debug.LogError(error);
				return null;
			}
			loaded = new LoadedAssetBundle(bundle);
			s_LoadedAssetBundles[key] = loaded;
			return loaded;
		}

		static void UnloadBundle(string key, bool force)
		{
			s_Errors.Remove(key);
			LoadedAssetBundle loaded;
			if (!s_LoadedAssetBundles.TryGetValue(key, out loaded))
			{
				return;
			}
			loaded.m_ReferencedCount--;
			if (force || loaded.m_ReferencedCount <= 0)
			{
				loaded.m_AssetBundle.Unload(force);
				s_LoadedAssetBundles.Remove(key);
			}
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
	/// Loads a bundle (counting a reference, as LoadAssetBundleSync does) on its first step, then
	/// the asset from it.
	/// </summary>
	public class AssetBundleLoadAssetOperationFull : AssetBundleLoadAssetOperation
	{
		protected string m_AssetBundleName;
		protected string m_AssetName;
		protected Type m_Type;
		protected string m_DownloadingError;
		protected Object m_Asset;
		bool m_Done;

		public AssetBundleLoadAssetOperationFull(string bundleName, string assetName, Type type)
		{
			m_AssetBundleName = bundleName;
			m_AssetName = assetName;
			m_Type = type;
		}

		public string Error
		{
			get { return m_DownloadingError; }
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
			AssetBundleManager.LoadAssetBundleSync(m_AssetBundleName, false);
			LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle(m_AssetBundleName, out m_DownloadingError);
			if (bundle != null)
			{
				if (m_Type == typeof(AssetBundle) || m_AssetName == null)
				{
					m_Asset = bundle.m_AssetBundle;
				}
				else
				{
					m_Asset = bundle.m_AssetBundle.LoadAsset(m_AssetName, m_Type);
					if (m_Asset == null)
					{
						m_DownloadingError = "No asset " + m_AssetName + " in " + m_AssetBundleName;
						Debug.LogError(m_DownloadingError);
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
		protected string m_DownloadingError;
		protected AsyncOperation m_Request;
		bool m_Failed;

		public AssetBundleLoadLevelOperation(string assetbundleName, string levelName, bool isAdditive)
		{
			m_AssetBundleName = assetbundleName;
			m_LevelName = levelName;
			m_IsAdditive = isAdditive;
		}

		public string Error
		{
			get { return m_DownloadingError; }
		}

		public override bool Update()
		{
			if (m_Request != null || m_Failed)
			{
				return false;
			}
			AssetBundleManager.LoadAssetBundleSync(m_AssetBundleName, false);
			if (AssetBundleManager.GetLoadedAssetBundle(m_AssetBundleName, out m_DownloadingError) == null)
			{
				m_Failed = true;
				return false;
			}
			m_Request = SceneManager.LoadSceneAsync(m_LevelName, m_IsAdditive ? LoadSceneMode.Additive : LoadSceneMode.Single);
			if (m_Request == null)
			{
				m_DownloadingError = "Scene " + m_LevelName + " could not be loaded";
				Debug.LogError(m_DownloadingError);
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

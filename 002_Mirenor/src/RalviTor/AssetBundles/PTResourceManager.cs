/*
 * Loads asset bundles from the app's persistent data folder through AssetBundleManager, after
 * seeding that folder from streaming assets. SyncResToPersistentPath copies every bundle listed in
 * the shipped resconfig.xml when no copy has been recorded or the app version differs, then
 * records the copy in PlayerPrefs and calls back. Initialize or InitializeAsync points
 * AssetBundleManager at the same persistent folder and loads the manifest, so the sync is expected
 * to finish first. The load methods lowercase bundle names and either call the manager directly or
 * run coroutines that report success and the loaded object through a callback.
 */
using UnityEngine;
using System.Collections;
using Object = UnityEngine.Object;
using RalviTor.Core;
using System.IO;
using System;
using System.Collections.Generic;

namespace RalviTor.AssetBundles
{
	
public class PTResourceManager : PTMonoSingleton<PTResourceManager>
{
	/// <summary>
	/// PlayerPrefs key; a nonzero stored value means bundles were already copied to persistent
	/// storage.
	/// </summary>
	const string kpthasresupdated = "kpthasresupdated";

	bool hasResUpdated
	{
		get{
			bool hasupdated = ( PlayerPrefs.GetInt(kpthasresupdated, 0) == 0 ? false : true);
			return hasupdated;
		}
	}

	/// <summary>
	/// Set true only after a copy from streaming assets finishes in this session.
	/// </summary>
	bool needUnzipFromStreaming = false;

	/// <summary>
	/// Shared by both initialize methods, so only the first of them to be called does any work.
	/// </summary>
	bool mInitialized = false;

	protected IEnumerator Initialize(Action<bool> action)
	{
		AssetBundleLoadManifestOperation request = AssetBundleManager.Initialize();
		// When the manager returns no request, action is never called.
		if (request != null)
		{
			yield return StartCoroutine(request);
			if( action != null)
			{
				action(true);
			}
		}
	}

	/// <summary>
	/// Copies srcdir as a subfolder of desdir, recursively: srcdir "a/b" with desdir "c" or "c/"
	/// lands in "c/b", and a subfolder "a/b/d" is created as "c/b/d" and then filled by recursing
	/// with desdir "c/b". Paths are split on "/" only.
	/// </summary>
	private void CopyDirectory( string srcdir, string desdir )
	{
		string folderName = srcdir.Substring( srcdir.LastIndexOf( "/" ) + 1 ); 

		string desfolderdir = desdir + "/" + folderName;

		if ( desdir.LastIndexOf( "/" ) == ( desdir.Length - 1 ) )
		{
			desfolderdir = desdir + folderName;
		}

		string[] filenames = Directory.GetFileSystemEntries( srcdir ); 

		foreach ( string file in filenames )
		{
			if ( Directory.Exists( file ) )
			{
				string curDir = desfolderdir + "/" + file.Substring( file.LastIndexOf( "/" ) + 1 );

				if ( !Directory.Exists( curDir ) )
				{
					Directory.CreateDirectory( curDir );
				}

				CopyDirectory( file, desfolderdir ); 
			}
			else
			{
				if ( !Directory.Exists( desfolderdir ) )
				{
					Directory.CreateDirectory( desfolderdir );
				}

				string curFileName = file.Substring( file.LastIndexOf( "/" ) + 1 ); 
				string desfile = desfolderdir + "/" + curFileName; 

				// The existing file is deleted first because the two-argument File.Copy throws
				// when the destination exists.
				if ( File.Exists( desfile ) )
				{
					File.Delete( desfile );
				} 

				File.Copy( file, desfile );
			}
		}
	}
	
	public bool NeedUnzipFromStreaming
	{
		get { return needUnzipFromStreaming; }
	}

	/// <summary>
	/// Points the manager at persistentDataPath/AssetBundles/&lt;platform&gt;/, the same folder
	/// SyncResToPersistentPath fills.
	/// </summary>
	private void SetAssetBundlePath( bool isAsync, Action<bool> callback = null )
	{
		string assetBundlePath = Application.persistentDataPath + "/AssetBundles/" + ABUtility.GetPlatformName () + "/";
		
		AssetBundleManager.SetSourceAssetBundleURL(assetBundlePath);
	}
	
	public void SyncResToPersistentPath( Action callback )
	{
		// Version is the app version plus build number, so "1.2" and "34" give "1.2.34"; it is
		// compared with the stored appVersion preference, which defaults to "0".
		string version = PTUniInterface.GetAppVersion() + "." + PTUniInterface.GetBuildNumOrVersionCode();
		
		string savedVersion = PlayerPrefs.GetString("appVersion","0");
		
		Debug.Log("version: "+version);
		Debug.Log("savedVersion: "+savedVersion);
		
		// Copies when the copied flag is unset or the version differs; otherwise calls back at
		// once.
		if(!hasResUpdated || version != savedVersion)
		{
			Debug.Log ("copy assetbundles form stream assets path to persistent path");
			
			string streamPath = Application.streamingAssetsPath + "/AssetBundles/" + ABUtility.GetPlatformName();
			
			// Runs after the copy finishes: records the copy in PlayerPrefs and on PTUGame, marks
			// this session as having copied, then calls back.
			Action Finish = 
				() => 
			{
				PlayerPrefs.SetInt(kpthasresupdated, 1);
				
				PTUGame.Instance.hasResUpdated = true;
				
				needUnzipFromStreaming = true;
				
				if( callback != null )
				{
					callback();
				}
			};
			
			string persistentPath = Application.persistentDataPath + "/AssetBundles/" + ABUtility.GetPlatformName() + "/";
			
			StartCoroutine( CopyAssetsToPersistentData(streamPath, persistentPath, Finish ));

		}else{

			if( callback != null)
				callback();
		}
	}

	/// <summary>
	/// Reads through WWW because streaming assets can sit inside the app package, where File APIs
	/// cannot reach them.
	/// </summary>
	IEnumerator CopyAssetsToPersistentData(string srcPath, string dstPath, Action callback)
	{
		string configPath = Application.streamingAssetsPath + "/AssetBundles/" + ABUtility.GetPlatformName() + "/resconfig.xml";
		WWW configWWW = new WWW(configPath);
		yield return configWWW;
		// If the config cannot be read, the coroutine stops and callback never runs.
		if (!string.IsNullOrEmpty(configWWW.error))
		{
			Debug.LogError(configWWW.error + " ---- " + configPath);
			yield break;
		}

		if(!Directory.Exists(dstPath))
		{
			Directory.CreateDirectory(dstPath);
		}

		// The config is written before any bundle, so it is present even if later copies fail.
		File.WriteAllBytes(dstPath + "resconfig.xml", configWWW.bytes);

		HotUpdate.PTResConfig localConfig = HotUpdate.PTResConfig.Create(configWWW.text);

		int count = localConfig.ItemNum;
		for (int i = 0; i < count; i++)
		{
			HotUpdate.ResItem localItem = localConfig.items[i];

			string srcFile = Path.Combine(srcPath, localItem.Name);
			string outFile = Path.Combine(dstPath, localItem.Name);

			WWW www = new WWW(srcFile);
			yield return www;
			// A bundle that fails to load is logged and skipped; the loop goes on and callback
			// still runs at the end.
			if (!string.IsNullOrEmpty(www.error))
			{
				Debug.LogError("copy error "+srcFile+" "+www.error);
			}else
			{
				if(File.Exists(outFile))
				{
					File.Delete(outFile);
				}
				File.WriteAllBytes(outFile,www.bytes);

				www.Dispose();
			}

			// Waits for the end of the frame after each file, spreading the copies over frames.
			yield return new WaitForEndOfFrame();
		}

		if( callback != null )
		{
			callback();
		}
	}
	
	public void InitializeAsync(Action<bool> action)
	{
		if (mInitialized)
		{
			return;
		}
		mInitialized = true;
		SetAssetBundlePath(true);
		StartCoroutine(Initialize(action));
	}
	
	public void Initialize()
	{
		if (mInitialized)
		{
			return;
		}
		mInitialized = true;

		Debug.Log("PTResourceManager Initialize");

		SetAssetBundlePath (false);

		AssetBundleManager.InitializeSync();
	}
		
	public void LoadLevelAsync(string assetBundleName, string assetName, bool isAddtive, Action<bool,string> action)
	{
		assetBundleName = assetBundleName.ToLower ();

		StartCoroutine(LoadLevelFromAssetBundleAsync(assetBundleName, assetName, isAddtive, action));
	}
	
	IEnumerator LoadLevelFromAssetBundleAsync(string assetBundleName, string assetName, bool isAddtive, Action<bool,string> action)
	{
		assetBundleName = assetBundleName.ToLower ();

		float startTime = Time.realtimeSinceStartup;
		// With no request the coroutine ends and action is not called.
		AssetBundleLoadOperation request = AssetBundleManager.LoadLevelAsync(assetBundleName, assetName, isAddtive);
		if (request == null)
			yield break;
		yield return StartCoroutine(request);
		float elapsedTime = Time.realtimeSinceStartup - startTime;
		Debug.Log(assetName + " was loaded successfully in " + elapsedTime + " seconds");

		if( action != null )
		{
			action(true,assetName);
		}
	}
	
	public T LoadAsset<T>(string assetBundleName, string assetName) where T : UnityEngine.Object
	{
		assetBundleName = assetBundleName.ToLower ();

		return AssetBundleManager.LoadAsset<T>(assetBundleName, assetName, typeof(T));
	}

	public void LoadAssetAsync<T>(string assetBundleName, string assetName, Action<bool,T> action) where T : UnityEngine.Object
	{
		assetBundleName = assetBundleName.ToLower ();
		
		StartCoroutine(LoadFromAssetBundleAsync<T>(assetBundleName, assetName, action));
	}

	public void LoadAssetBundleAsync(string assetBundleName, Action<bool,AssetBundle> action) 
	{

		assetBundleName = assetBundleName.ToLower ();
		// In editor simulation the bundle is loaded synchronously and action runs before this
		// method returns.
		if( AssetBundleManager.IsEditorSimulate() )
		{
			AssetBundle ab = AssetBundleManager.LoadAssetBundleSync(assetBundleName, false);

			if( action != null )
			{
				action( ab != null, ab );
			}
		}else{
			// Other builds go through the asset coroutine with a null asset name and T as
			// AssetBundle.
			StartCoroutine(LoadFromAssetBundleAsync<AssetBundle>(assetBundleName, null, action));
		}
	}

	public void LoadAssetBundle(string assetBundleName, bool isLoadingAssetBundleManifest=false) 
	{

		assetBundleName = assetBundleName.ToLower ();

		AssetBundleManager.LoadAssetBundleSync(assetBundleName, isLoadingAssetBundleManifest);
	}

	IEnumerator LoadFromAssetBundleAsync<T>(string assetBundleName, string assetName, Action<bool,T> action) where T : UnityEngine.Object
	{
		assetBundleName = assetBundleName.ToLower ();

		
		float startTime = Time.realtimeSinceStartup;
		AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, typeof(T));
		if (request == null)
			yield break;
		yield return StartCoroutine(request);

		// The success flag passed to action is whether the asset came back non-null.
		T prefab = request.GetAsset<T>();

		float elapsedTime = Time.realtimeSinceStartup - startTime;
		Debug.Log(assetName + (prefab == null ? " was not" : " was") + " loaded successfully in " + elapsedTime + " seconds");

		if( action != null )
		{
			action(prefab != null,prefab);
		}
	}

	/// <summary>
	/// Static, so it can be called without going through the singleton instance.
	/// </summary>
	public static void UnloadAssetBundle( string assetBundleName, bool force )
	{
		assetBundleName = assetBundleName.ToLower ();
		
		AssetBundleManager.UnloadAssetBundle(assetBundleName,force);
	}
	
	public float GetABDownloadProgress( string assetBundleName )
	{
		assetBundleName = assetBundleName.ToLower ();

		return AssetBundleManager.GetDownLoadProgress(assetBundleName);
	}

	public static void ForceUnloadAllAssetBundle()
	{
		AssetBundleManager.ForceUnloadAll();
	}


	void Update ()
	{

	}
}
}

/*
 * Runs a resource hot update as a MonoBehaviour. It takes the resource server URL from the
 * PTUpdateInfo on the same GameObject, downloads the remote resconfig.xml, and reads the local one
 * from persistent or streaming-assets storage. It then lists the remote items that the local
 * config reports as new. After a ReadyToDown report the caller must invoke StartDownLoadRes, which
 * fetches each item into a temp folder, copies the result into the persistent folder and saves the
 * remote config there as the new local config. The update stages report through the single
 * callback stored in onUpdateResCallback.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using RalviTor.Core;
using System.Collections.Generic;
using RalviTor.AssetBundles;

namespace RalviTor.HotUpdate
{
	public class PTResUpdate:MonoBehaviour
	{
		/// <summary>
		/// Mixes terminal outcomes (Success, Failed, NoNewRes, NotAvalibaleSpace, TimeOut) with
		/// progress events, and all of them go through the same callback. FinishDownloadItem can
		/// arrive once per item, and Failed or TimeOut can arrive more than once during one
		/// download run.
		/// </summary>
		public enum UpdateResult:int
		{
			Success,
			Failed,
			NoNewRes,
			NotAvalibaleSpace,
			TimeOut,
			ReadyToDown,
			StartDownloadRes,
			FinishDownloadRes,
			FinishDownloadItem,
		}
		#region 响应结果事件

		public float TotalMBNeedDown{
			get{
				return mTotalNeedDownMb;
			}
		}

		public float TotalNumNeedDown{
			get{
				if(updateItems==null)
				{
					return 0;
				}
				else 
				{
					return updateItems.Count;
				}
			}
		}

		public float HasFinishedNum{
			get{
				return updatedCount;
			}
		}

		public float DownLoadProgress{
			get{
				return mDownloadProgress;
			}
		}

		public string FinalLocalResVersion{
			get{
				return mFinalLoacalResVersion;
			}
		}

		#endregion

		#region private properties
		
		const string AsssetBundleDir = "AssetBundles";
		private string mFinalLoacalResVersion="000";
		private string remoteUrl=string.Empty;
		
		private float mTotalNeedDownMb = 0;
		private float mDownloadProgress = 0;
		

		/// <summary>
		/// Holds the remote items judged new, cloned from remoteConfig; download progress and
		/// completion are counted against its Count.
		/// </summary>
		private System.Collections.Generic.List<ResItem> updateItems = null;
		List<DownloadInfo> downloadList = new List<DownloadInfo>();

		Action<UpdateResult, object> onUpdateResCallback = null;
		int updatedCount = 0;
		PTResConfig remoteConfig = null;
		PTResConfig localConfig = null;
		internal PTUpdateInfo updateInfo;

		/// <summary>
		/// Per-request progress record: GetAssetBundle adds one to downloadList for each download
		/// it starts and updates it every frame.
		/// </summary>
		class DownloadInfo{
			public float progress;
			public bool downloaded=false;
		}

		private const string defaultProjectTag = "brararix";
		private string _projectTag=defaultProjectTag;
		#endregion

		#region unity mono


		/// <summary>
		/// Sets updateInfo before any public method uses it, adding a PTUpdateInfo to this
		/// GameObject if none exists.
		/// </summary>
		void Awake()
		{
			updateInfo = this.gameObject.GetComponent<PTUpdateInfo>();
			if(updateInfo==null)
			{
				updateInfo = this.gameObject.AddComponent<PTUpdateInfo>();
			}
		}

		#endregion

		#region public method

		
		/// <summary>
		/// PTUpdateInfo must have fetched server info first, since GetResUrl gives null until then;
		/// a non-null remote replaces that URL. An empty projectTag selects the default tag for
		/// local paths but leaves the remote URL without a tag segment; otherwise the tag is
		/// appended, e.g. base/tagA. An empty URL reports Failed and then throws.
		/// </summary>
		public void StartUpdateResVersion(Action<UpdateResult, object> updateResCallback,string projectTag,string remote=null)
		{
			_projectTag=string.IsNullOrEmpty(projectTag)?defaultProjectTag:projectTag;
			string resurl = updateInfo.GetResUrl();
			if(remote!=null){
				resurl=remote;
			}
			if(string.IsNullOrEmpty(projectTag))
			{
				remoteUrl=resurl;
			}
			else{
				remoteUrl = resurl+"/"+_projectTag;
			}
			onUpdateResCallback = updateResCallback;
			
			if(string.IsNullOrEmpty(remoteUrl))
			{
				ResUpdateCallback(UpdateResult.Failed,"热更资源地址为空");
				throw new System.Exception(" *************ptresupdate 请设置热更资源服务器地址 *************");
			}
			Debug.Log("StartUpdateResVersion******************");
			
			if(PTUtils.IsNetworkReachable())
			{
				Debug.Log("remoteUrl******************");
				Debug.Log(remoteUrl+"/resconfig.xml");
				// The request has a 20 second limit; its text, or null on failure, continues in
				// GetRemoteConfigCallback.
				StartCoroutine(GetTextWWW(remoteUrl+"/resconfig.xml", 20f, GetRemoteConfigCallback));
			}
			else {
				ResUpdateCallback(UpdateResult.Failed,"没有网");
			}
		}

		/// <summary>
		/// Starts the update res version.
		/// </summary>
		/// <param name="updateResCallback">Update res callback.</param>
		public void StartUpdateResVersion(Action<UpdateResult, object> updateResCallback)
		{
			_projectTag=defaultProjectTag;
			remoteUrl =updateInfo.GetResUrl();
			Debug.Log(remoteUrl+":remoteUrl****");
			onUpdateResCallback = updateResCallback;
			
			if(string.IsNullOrEmpty(remoteUrl))
			{
				ResUpdateCallback(UpdateResult.Failed,"热更资源地址为空");
				throw new System.Exception(" *************ptresupdate 请设置热更资源服务器地址 *************");
			}
			Debug.Log("StartUpdateResVersion******************");

			if(PTUtils.IsNetworkReachable())
			{
				Debug.Log("remoteUrl******************");
				Debug.Log(remoteUrl+"/resconfig.xml");
				StartCoroutine(GetTextWWW(remoteUrl+"/resconfig.xml", 20f, GetRemoteConfigCallback));
			}
			else {
				ResUpdateCallback(UpdateResult.Failed,"没有网");
			}
		}
		
		#endregion
		
		
		
		#region 获取目录
		public string GetStreamingAssetsDir()
		{
			return Application.streamingAssetsPath+"/"+AsssetBundleDir+"/"+ABUtility.GetPlatformName();;
		}
		
		public string GetPersistenceDir()
		{
			return Application.persistentDataPath+"/"+AsssetBundleDir+"/"+ABUtility.GetPlatformName();
		}

		public string GetTempDownloadDir()
		{
			return Application.persistentDataPath+"/ralvitor_datas_temp";
		}

		/// <summary>
		/// Prefers the persistent copy written by a finished update and falls back to the one
		/// shipped in streaming assets, both under the project tag folder.
		/// </summary>
		private string GetLocalConfigFileUrl()
		{
			string url = GetPersistenceDir()+"/"+_projectTag+"/resconfig.xml";
			if(!File.Exists(url))
			{
				url = GetStreamingAssetsDir()+"/"+_projectTag+"/resconfig.xml";
			}
			return url;
		}
		
		/// <summary>
		/// Paths with a scheme, such as a streaming-assets path that is a URL on some platforms,
		/// must be read through WWW; plain file paths go through File.
		/// </summary>
		bool IsNeedWWW(string url)
		{
			if(url.Contains("://"))
			{
				return true;
			}
			return false;
		}

		void OnDownloadFinish()
		{
			PTUGame.Instance.hasResUpdated = true;
		}
		
		#endregion
		
		
		/// <summary>
		/// Reads the local config's version into mFinalLoacalResVersion and passes it to callback.
		/// This is asynchronous when the path needs WWW and immediate otherwise; a failed WWW read
		/// never invokes the callback.
		/// </summary>
		public void GetLocalResVersion(Action<string> callback)
		{
			string url = GetLocalConfigFileUrl();
			string finalResVersion="100";
			if(IsNeedWWW(url))
			{
				StartCoroutine(GetTextWWW(url, 10f, delegate (string content) {
					if(content!=null)
					{
						finalResVersion = PTResConfig.Create(content).version;
						mFinalLoacalResVersion = finalResVersion;
						
						if(callback!=null)
						{
							callback(finalResVersion);
						}
					}
				}));
			}
			else 
			{
				string content = File.ReadAllText(url);
				if(content!=null)
				{
					finalResVersion = PTResConfig.Create(content).version;
					mFinalLoacalResVersion = finalResVersion;
					
					if(callback!=null)
					{
						callback(finalResVersion);
					}
				}
			}
		}
		
		/// <summary>
		/// Second step of the check: stores the parsed remote config, then loads the local one and
		/// continues in GetLocalConfigCallback, so remoteConfig is set before the comparison.
		/// </summary>
		private void GetRemoteConfigCallback(string versionConfig)
		{
			Debug.Log("VERSION CONFIG Remote:"+versionConfig);
			
			if(versionConfig!=null)
			{
				remoteConfig = PTResConfig.Create(versionConfig);
				
				String url = GetLocalConfigFileUrl();
				Debug.Log(url+"******************localConfigUrl");

				if(IsNeedWWW(url))
				{
					StartCoroutine(GetTextWWW(url, 20f, GetLocalConfigCallback));
				}
				else 
				{
					string content = File.ReadAllText(url);
					GetLocalConfigCallback(content);
				}
			}
			else {
				ResUpdateCallback(UpdateResult.Failed,"远程配置文件为空");
			}
		}
		
		
		
		private void GetLocalConfigCallback(string versionConfig)
		{
			Debug.Log("VERSION CONFIG Local::"+versionConfig);
			if(versionConfig!=null)
			{
				localConfig = PTResConfig.Create(versionConfig);
				
				// int.TryParse writes 0 on failure, so an unparsable version compares as 0 rather
				// than 100. Only a local version strictly above the remote one ends here: local
				// 105 against remote 104 reports NoNewRes, while equal versions still go on to the
				// per-item check.
				int lv=100, rv=100;
				int.TryParse(localConfig.version, out lv);
				int.TryParse(remoteConfig.version, out rv);
				if(lv>rv)
				{
					ResUpdateCallback(UpdateResult.NoNewRes,"没有新资源");
					return;
				}
				
				// Rebuilt on every check; an item is kept when localConfig.IsNewItem flags it, and
				// is cloned so changes to it leave remoteConfig untouched.
				updateItems = new List<ResItem>();
				for(int i=0, n=remoteConfig.ItemNum; i<n; i++)
				{
					if(localConfig.IsNewItem(remoteConfig.items[i]))
					{
						ResItem item = ResItem.Clone(remoteConfig.items[i]);
						updateItems.Add(item);
					}
				}
				
				// Sizes are bytes summed as an int; a total of 5,242,880 bytes gives
				// 5242880/1024/1024 = 5.0 MB.
				int updateResTotolSize = 0;
				for(int i=0, n=updateItems.Count; i<n; i++)
				{
					updateResTotolSize+=updateItems[i].Size;
				}
				mTotalNeedDownMb = updateResTotolSize/1024.0f/1024.0f;
				
				if(updateItems.Count>0)
				{
					float availableSize = Util.GetAvailableDiskSpaceMB();
					Debug.Log("UpdateSize:"+mTotalNeedDownMb.ToString("F")+" availableSize:"+availableSize.ToString("F"));
					if(mTotalNeedDownMb>availableSize)
					{
						// The payload is the shortfall in MB with two decimals: 450 needed against
						// 400 free sends "50.00".
						ResUpdateCallback(UpdateResult.NotAvalibaleSpace,(mTotalNeedDownMb-availableSize).ToString("F"));
						return;
					}else 
					{
						// ReadyToDown payload order: remote version, local version, total MB, item
						// count, all as strings.
						string[] msg = new string[]{remoteConfig.version, localConfig.version, TotalMBNeedDown.ToString(), TotalNumNeedDown.ToString() };
						ResUpdateCallback(UpdateResult.ReadyToDown, msg);
					}
				}else {
					ResUpdateCallback(UpdateResult.NoNewRes,"没有新资源");
				}
				
			}else {
				ResUpdateCallback(UpdateResult.Failed,"本地配置文件读取失败");
			}
		}
		
		public void StartDownLoadRes()
		{
			StartCoroutine(DownLoadAssetBundles());
		}
		
		/// <summary>
		/// Clears any leftover temp folder, resets the finished count and starts one download
		/// coroutine per item, one per frame, so the downloads overlap and can finish in any order.
		/// </summary>
		IEnumerator DownLoadAssetBundles()
		{
			ResUpdateCallback(UpdateResult.StartDownloadRes,"StartDownloadRes");
			string tempDownloadDir = GetTempDownloadDir();
			if(Directory.Exists(tempDownloadDir))
			{
				Directory.Delete(tempDownloadDir,true);
			}
			
			Directory.CreateDirectory(tempDownloadDir);
			
			updatedCount=0;
			for (int i = 0; i < updateItems.Count; i++)
			{
				string url = remoteUrl+"/"+updateItems[i].Name;
				Debug.Log("***********下载服务器上的新资源 ："+updateItems[i].Name+"by:"+url);
				// Each item has a 300 second limit; only a successful download reaches
				// UpdateCallback.
				StartCoroutine(GetAssetBundle(url, 300, updateItems[i].Name, UpdateCallback));
				yield return null;
			}
		}
		
		/// <summary>
		/// Runs once per successful item download. The count advances even when content is null.
		/// The install step runs when the count reaches the item total, so it waits until every
		/// item has come back through here.
		/// </summary>
		void UpdateCallback(string assetbundleName, byte[] content)
		{
			string tempDownloadDir = GetTempDownloadDir();
			updatedCount++;
			if(content!=null)
			{
				
				//写入临时新资源目录
				string assetBundlePath = tempDownloadDir+"/"+assetbundleName;
				// Rejects names that resolve outside the temp folder, e.g. "../x", and reports
				// Failed instead of writing the file.
				if (!IsInsideDir(tempDownloadDir, assetBundlePath))
				{
					ResUpdateCallback(UpdateResult.Failed,"下载出错");
				}
				else
				{
					if (File.Exists (assetBundlePath))
					{
						File.Delete (assetBundlePath);
					}
					File.WriteAllBytes (assetBundlePath, content);
					
					ResUpdateCallback(UpdateResult.FinishDownloadItem,assetBundlePath);
				}
			}
			
			
			// Fraction of items completed; 3 of 4 gives 0.75.
			mDownloadProgress = updatedCount*1.0f/updateItems.Count;
			
			//更新新资源至本地目录
			if(updatedCount>=updateItems.Count)
			{
				string pdir;
				if(_projectTag!=string.Empty)
				{
					pdir=GetPersistenceDir()+"/"+_projectTag;
				}else
				{
					pdir=GetPersistenceDir();
				}
				// Copies the temp folder recursively with overwrite, so files of the same name in
				// pdir are replaced and other files remain.
				DirectoryCopy(GetTempDownloadDir(),pdir,true,true);
				
				//删除临时目录
				if(Directory.Exists(tempDownloadDir))
				{
					Directory.Delete(tempDownloadDir,true);
				}
				//更新本地配置文件信息
				
				if(onUpdateResCallback!=null)
				{
					// Saving the remote config here makes it the local config for the next check.
					// This save, the updated flag and the Finish and Success reports all run only
					// when a callback is set.
					if(remoteConfig.XmlConfigFile!=null)
					{
						remoteConfig.XmlConfigFile.Save(pdir+"/resconfig.xml");
					}
					OnDownloadFinish();
					ResUpdateCallback(UpdateResult.FinishDownloadRes,"FinishDownloadRes");
					ResUpdateFinish();
				}
				
				
			}
		}
		
		/// <summary>
		/// Compares full paths by ordinal. The separator appended to root stops a sibling such as
		/// ralvitor_datas_temp2 from matching ralvitor_datas_temp.
		/// </summary>
		private static bool IsInsideDir(string baseDir, string path)
		{
			string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			return Path.GetFullPath(path).StartsWith(root, StringComparison.Ordinal);
		}
		
		void ResUpdateFinish()
		{
			ResUpdateCallback(UpdateResult.Success,"yeah,更新成功了");
		}
		
		static void  DirectoryCopy( string sourceDirName, string destDirName, bool copySubDirs,bool enableOverWrite)
		{
			// Get the subdirectories for the specified directory.
			DirectoryInfo dir = new DirectoryInfo(sourceDirName);
			DirectoryInfo[] dirs = dir.GetDirectories();
			
			if (!dir.Exists)
			{
				throw new DirectoryNotFoundException(
					"Source directory does not exist or could not be found: "
					+ sourceDirName);
			}
			
			// If the destination directory doesn't exist, create it. 
			if (!Directory.Exists(destDirName))
			{
				Directory.CreateDirectory(destDirName);
			}
			
			// Get the files in the directory and copy them to the new location.
			FileInfo[] files = dir.GetFiles();
			foreach (FileInfo file in files)
			{
				string temppath = Path.Combine(destDirName, file.Name);
				file.CopyTo(temppath, enableOverWrite);
			}
			
			// If copying subdirectories, copy them and their contents to new location. 
			if (copySubDirs)
			{
				foreach (DirectoryInfo subdir in dirs)
				{
					string temppath = Path.Combine(destDirName, subdir.Name);
					DirectoryCopy(subdir.FullName, temppath, copySubDirs,enableOverWrite);
				}
			}
		}
		
		/// <summary>
		/// Loads text with a timeout measured by summing Time.deltaTime, which is scaled game time.
		/// The callback receives null on error or timeout, and callers treat that null as failure.
		/// </summary>
		IEnumerator GetTextWWW(string from, float timeout, Action<string> callback)
		{
			WWW loader = new WWW(from);
			float duration = 0;
			while ( ! loader.isDone && duration<timeout)
			{
				duration += Time.deltaTime;
				yield return 0;
			}
			
			
			if (loader.error != null || duration>=timeout)
			{
				Debug.Log(loader.error);
				
				if (callback != null)
				{
					callback(null);
				}
			}
			else if (loader.text != null)
			{
				if (callback != null)
				{
					callback(loader.text);
				}
			}
			
			if (loader != null) {
				loader.Dispose ();
				loader = null;
			}
		}
		
		
		/// <summary>
		/// Uses the same timeout loop as GetTextWWW and also records progress in a DownloadInfo. An
		/// error reports Failed and a timeout reports TimeOut, and neither calls the callback; on
		/// success the bytes go to callback along with the bundle name.
		/// </summary>
		IEnumerator GetAssetBundle(string from, float timeout, string assetBundleName, Action<string, byte[]> callback)
		{
			WWW loader = new WWW(from);
			float duration = 0;
			
			DownloadInfo info = new DownloadInfo();
			info.progress = 0;
			info.downloaded = false;
			downloadList.Add(info);
			
			while ( !loader.isDone && duration<timeout)
			{
				duration += Time.deltaTime;
				info.progress = loader.progress;
				yield return 0;
			}
			
			if (loader.error != null)
			{
				Debug.LogWarning(loader.error);
				ResUpdateCallback(UpdateResult.Failed,"下载出错");
			}
			else if(duration>=timeout)
			{
				ResUpdateCallback(UpdateResult.TimeOut,"请求超时");
			}
			else if (loader.text != null && callback!=null)
			{
				info.downloaded = true;
				info.progress = 1;
				callback(assetBundleName, loader.bytes);
			}
			
			if (loader != null) {
				loader.Dispose ();
				loader = null;
			}
		}
		
		void ResUpdateCallback(UpdateResult result, object msg)
		{
			if(onUpdateResCallback!=null)
			{
				onUpdateResCallback(result, msg);
			}
		}
	}
}

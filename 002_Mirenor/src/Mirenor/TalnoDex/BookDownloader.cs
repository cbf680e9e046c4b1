/*
 * Downloads a book's asset files from a server into a per-book local folder. Each public download
 * first asks the server for a root URL, then fetches resconfig.xml from it and builds a
 * ResConfigComparer that lists the files waiting to be updated. A whole-book download compares
 * without a filter. A page or role download first loads the platform manifest and limits the
 * comparison to the needed bundles, their dependencies and extra files. Files are written one by
 * one into the download subfolder, and progress, finish and failure go out as GlobalEvent
 * dispatches. BookData must be set first, because it fixes the local paths and the book id used in
 * requests.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.IO;

using RalviTor.AssetBundles;
using Mirenor.ResConfig;
using UnityEngine;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.Http;
using Mirenor.TalnoDex.Hssd;

namespace Mirenor.TalnoDex
{
	public class BookDownloader : MonoBehaviour
	{
		// url framgent
		private string _url;				// remote resource root path

		private string _configFileContent;	// config来自http请求的结果
		private ResConfigComparer _resConfigCompare;	// 运用config文件比对，有多少文件需要下载

		private string _bundlePath;		        // 本地asset bundles path
		private string _downloadPath;			// 本地download path

		private BookSD _bookSD;
		private ARPageSD _pageSD;
		private RoleSD _roleSD;
		/// <summary>
		/// Reset to 0 by each Download*Asset call and raised as bytes arrive, either by
		/// DownloadAssets or by UpdateDownloadAssetProgress.
		/// </summary>
		private int _downloadPercent;
		/// <summary>
		/// True from the start of a Download*Asset call until OnDownloadFinished or
		/// OnDownloadFailed clears it; IsDownloading reports it.
		/// </summary>
		private bool _downloading = false;

		private int _assetSize = 0;			    // 所有资源大小
        /// <summary>
        /// -1 means not yet computed. CachedSize then sums the local resconfig.xml sizes, and a
        /// finished download sets it back to -1 so the next read recomputes.
        /// </summary>
        private int _cachedSize = -1;			// 所有已经下载资源大小  

		DownloadType _type;

		#region -----------超时计数---------------
		/// <summary>
		/// In seconds. DownloadResConfig and DownloadManifest treat it as total wait time;
		/// DownloadAssets treats it as the longest time allowed without visible progress.
		/// </summary>
		const float timeOut = 20f;
		Countdown _countdown;
		/// <summary>
		/// Used only by the DownloadAssetsByWebClient path: bytes counted as done, starting at
		/// TotalSize minus DownloadSize and growing by each finished item's size.
		/// </summary>
		int _curDownloadAssetSize;
		List<ResConfigItem> _waitDownloadAssetsInfo;
		/// <summary>
		/// Maps each running HttpDataDownLoader to the item it fetches; Update polls this map every
		/// frame.
		/// </summary>
		private Dictionary<HttpDataDownLoader, ResConfigItem> _downloaderPool;
		#endregion
		/// <summary>
		/// 绘本bundle信息
		/// </summary>
		public BookSD BookData
		{
			get {
				return _bookSD;
			}
			// Setting the book fixes both local folders,
			// <persistentDataPath>/AssetBundles/<platform>/books/<bundle>/ and its download/
			// subfolder, and creates them if they are absent.
			set
			{
				_bookSD = value;

				_bundlePath = string.Format("{0}/AssetBundles/{1}/books/{2}/", Application.persistentDataPath, ABUtility.GetPlatformName(), _bookSD.BundleName);
				if (!Directory.Exists(_bundlePath))
				{
					Directory.CreateDirectory(_bundlePath);
				}		
				_downloadPath = _bundlePath +"download/";
				if (!Directory.Exists(_downloadPath))
				{
					Directory.CreateDirectory(_downloadPath);
				}
			}
		}

		/// <summary>
		/// 当前正在下载的Page信息
		/// </summary>
		public ARPageSD curPageSD
		{
			get
			{
				return _pageSD;
			}
		}

		public RoleSD curRoleSD
		{
			get { 
				return _roleSD;
			}
		}

		/// <summary>
		/// 当前下载文件的百分比
		/// </summary>
		public int DownloadPercent {
			get{ 
				return _downloadPercent;
			}
		}

		/// <summary>
		/// 下载文件大小
		/// </summary>
		public int AssetSize {
			get
			{
				return _assetSize;
			}
		}

		public int CachedSize {
			get
			{
				// Computed lazily on the first read and cached until a download completes.
				if (_cachedSize == -1) {
					_cachedSize = GetCachedSizeFormConfigFile ();
				}
				return _cachedSize;
			}
		}

		/// <summary>
		/// Anything above exactly 1 MB prints as MB. For example, 1048576 bytes is not above the
		/// limit, so it takes the KB branch and prints as 1024 in fixed-point format.
		/// </summary>
		public string getFomatedSize(int size ){
			if (size > 1 * 1024 * 1024) {
				return string.Format ("{0:F}MB", (size / (1024 * 1024 * 1.0f)));
			} else {
				return string.Format ("{0:F}KB", (size / (1024 * 1.0f)));
			}
		}

		/// <summary>
		/// 下载类型 page, role, book
		/// </summary>
		public DownloadType Type {
			get{
				return _type;
			}
		}

		/// <summary>
		/// 检查是否要下载，把当前book的resconfig信息拿回来比较一下，注册当前检查结果
		/// </summary>
		/// <param name="callback">回调有没有东西要下载，有的话WaitDownload返回true</param>
		public void CheckDownload(Action<bool> callback = null)
		{
			// setConfigCompare runs only inside the callback branch, so a call without a callback
			// fetches resconfig.xml but leaves the previous comparer in place for WaitDownload.
			RequestBookAssetURL((bool success) =>
			{
				if (success)
				{
					StartCoroutine(DownloadResConfig((bool downloadSuccess) =>
					{
						if (callback != null) {
							setConfigCompare ();
							callback (downloadSuccess);
						}
					}));
				}
				else if (callback != null)
				{
					callback(false);
				}
			});
		}

		/// <summary>
		/// 是否有东西要下载，CheckDownload后才能用
		/// </summary>
		public bool WaitDownload()
		{
			// False until some call has built a comparer; after that, true while any item is still
			// waiting.
			return _resConfigCompare != null && _resConfigCompare.WaitUpdateReses.Count > 0;
		}

        /// <summary>
        /// 是否有要求下载，问题是，book和page的下载没有强引用约束
        /// </summary>
        public bool IsReayForDownload()
        {
            // _type is set only by the Download*Asset calls, so this reflects the most recent of
            // them.
            return _resConfigCompare != null && _type == DownloadType.Book;
        }
        
		public bool IsDownloading()
		{
			return _downloading;
		}
			

		void Awake(){
			_countdown = new Countdown (Time.time, 1.0f);
		}

		public void DownloadBookAsset()
		{
			// A whole-book download builds the comparer without a filter and skips the manifest
			// step, so every outdated entry in resconfig.xml is fetched.
			_downloading = true;
			_type = DownloadType.Book;
			_downloadPercent = 0;

			RequestBookAssetURL((bool success) =>
			{
				if (success)
				{
					StartCoroutine(DownloadResConfig((bool resConfig) =>
					{
						if(resConfig)
						{
							setConfigCompare();
							StartCoroutine(DownloadAssets());
						}
						else{
							OnDownloadFailed();
						}
					}));
				}
				else{
					OnDownloadFailed();
				}
			});
		}

		/// <summary>
		/// Sums the size attribute of each child element under the root &lt;config&gt; of the local
		/// resconfig.xml, and returns 0 if the file is missing. A non-numeric or missing size makes
		/// int.Parse throw.
		/// </summary>
		int GetCachedSizeFormConfigFile(){
			int cacheSize = 0;
			var resXmlFilePath = _bundlePath+ "resconfig.xml";
			if (File.Exists (resXmlFilePath)) {
				XmlDocument xmlConfig = new XmlDocument ();
				XmlReaderSettings readerSettings = new XmlReaderSettings();
				readerSettings.IgnoreComments = true;
				XmlReader xmlReader = XmlReader.Create(resXmlFilePath, readerSettings);
				xmlConfig.Load(xmlReader);
				xmlReader.Close();
				XmlNodeList nodeList = xmlConfig.SelectSingleNode("config").ChildNodes;
				foreach (XmlElement element in nodeList)
				{
					int size = int.Parse(element.GetAttribute("size"));
					cacheSize += size;
				}
			}
			return cacheSize;
		}

		public void DeleteBookAsset()
		{
			Debug.Log("DeleteBookAsset: " + _bundlePath);
			// Removes the whole bundle folder recursively, then recreates both empty folders.
			// Clearing the comparer makes WaitDownload false until the next check.
			Directory.Delete (_bundlePath, true);
			Directory.CreateDirectory (_bundlePath);
			Directory.CreateDirectory(_downloadPath);
			_resConfigCompare = null;
		}
			
		public void DownloadPageAsset(ARPageSD pageSD)
		{
			// Page and role downloads do not call setConfigCompare here; DownloadManifest builds a
			// filtered comparer later.
			_pageSD = pageSD;
			_downloading = true;
			_type = DownloadType.Page;
			_downloadPercent = 0;

			RequestBookAssetURL((bool success) =>
			{
				if (success)
				{
					StartCoroutine(DownloadResConfig((bool resConfig) =>
					{
						if(resConfig)
						{
							StartCoroutine(DownloadManifest());
						}
						else{
							OnDownloadFailed();
						}
					}));
				}else{
					OnDownloadFailed();
				}
			});
		}

		public void DownloadRoleAsset(RoleSD roleSD)
		{
			// Follows the same path as a page download; DownloadManifest tells the two apart by
			// _type.
			_roleSD = roleSD;
			_downloading = true;
			_type = DownloadType.Role;
			_downloadPercent = 0;

			RequestBookAssetURL((bool success) =>
				{
					if (success)
					{
						StartCoroutine(DownloadResConfig((bool resConfig) =>
							{
								if(resConfig)
								{
									StartCoroutine(DownloadManifest());
								}
								else{
									OnDownloadFailed();
								}
							}));
					}else{
						OnDownloadFailed();
					}
				});
		}
					
		public void setConfigCompare(Dictionary<string,bool> filter = null)
		{
			// If no resconfig text has been fetched, only AssetSize is cleared and any earlier
			// comparer stays. Otherwise AssetSize is the sum of the waiting items, e.g. items of
			// 100 and 250 bytes give 350.
			if (string.IsNullOrEmpty (_configFileContent)) {
				_assetSize = 0;
				return;
			}
			_resConfigCompare = new ResConfigComparer (_configFileContent, _bundlePath, _downloadPath, filter);
			_assetSize = 0;
			foreach (var each in _resConfigCompare.WaitUpdateReses) {
				_assetSize += each.size;
			}
			Debug.Log (string.Format ("Book {0} WaitUpdateReses count: {1}",_bookSD.BookId, _resConfigCompare.WaitUpdateReses.Count ));
		}
			
		/// <summary>
		/// 请求下载服务器地址
		/// </summary>
		/// <param name="callback">请求回调参数：请求是否成功</param>
		void RequestBookAssetURL(Action<bool> callback)
		{
			// Sends the book id form plus user info to the configured book asset address. The
			// response handler decides success, and the callback can run only after the response
			// arrives.
			var http = new Mirenor.TalnoDex.Http.HttpRequest(Singleton<NetWorkAddress>.Instance.BookAssetUrl, new Mirenor.TalnoDex.Http.HttpResponse(this, (Mirenor.TalnoDex.Http.HttpResponse response)=>{
				if(String.IsNullOrEmpty(response.ErrorMsg))
				{
					// The server's data.source_url becomes the root for every later file URL. If
					// it is empty the callback reports failure.
					string download_url = (string)response.JsonFormatData["data"]["source_url"];
					if (string.IsNullOrEmpty (download_url)) {
						Debug.LogError ("request book assets url failed!");
						if (callback != null)
						{
							callback(false);
						}
						return;
					}
					// The trailing slash lets later code append file names directly, e.g. root +
					// "resconfig.xml".
					_url = download_url+"/";
					if (callback != null)
					{
						callback(true);
					}
				}
				else
				{
					Debug.Log("error = " + response.ErrorMsg);
					if (callback != null)
					{
						callback(false);
					}
				}
			},HttpDataType.Text),HttpPriority.Normal);
			http.AddForm (Singleton<NetWorkDataForm>.Instance.GetBookAssetUrlForm (_bookSD.BookId));
            http.AddUserInfoArguments();
            http.SendRequest ();
		}

		/// <summary>
		/// 请求最新的resconfig：getResConfig() 这时不注册
		/// 启动超时计时器
		/// </summary>
		/// <param name="callback">Callback.</param>
		public IEnumerator DownloadResConfig(Action<bool> callback = null)
		{
			Debug.Log ("DownloadResConfig: "+ _url);
			float timer = 0f;
			bool timeout = false;
			using (WWW www = new WWW(_url + "resconfig.xml"))
			{
				// The wait ends when the request is done, when the network becomes unreachable, or
				// after 20 seconds in total. Anything except clean completion is reported as
				// failure.
				while (!www.isDone && Application.internetReachability != NetworkReachability.NotReachable) {
					yield return null;
					timer += Time.deltaTime;
					if (timer > timeOut) {
						timeout = true;
						break;
					}
				}
				if (timeout || !www.isDone || !string.IsNullOrEmpty(www.error)) {
					if (callback != null) {
						callback (false);
					}
					if (timeout) {
						FairyGUIUtils.ShowToast (LocalLanguage.NETWORK_TIME_OUT);
					} else {
						FairyGUIUtils.ShowToast (LocalLanguage.NETWORK_ERROR);
					}
					yield break;
				}
				// The text is stored only on success, so after a failure _configFileContent still
				// holds the previously fetched config.
				_configFileContent = www.text;

				if (callback != null) {
					callback (true);
				}
			}
		}

		/// <summary>
		/// Marks the bundle and then each dependency the manifest lists for it, recursing into
		/// those as well. For example, bundle a depending on b, which depends on c, marks a, b and
		/// c; repeat visits just set true again.
		/// </summary>
		void addBundleNameToFilter(string bundleName, AssetBundleManifest manifest, Dictionary<String, Boolean> filter){
			filter [bundleName] = true;
			var dependenceAssets = manifest.GetAllDependencies (bundleName);
			foreach (var buddleName in dependenceAssets) {
				addBundleNameToFilter (buddleName, manifest, filter);
			}
		}

		/// <summary>
		/// 根据config比较结果，下载bundle的manifest文件，里面包含每个bundle需要的platfom信息，这也是过滤的根据
		/// </summary>
		/// <returns>The manifest.</returns>
		public IEnumerator DownloadManifest()
		{
			// The file named after the platform is the AssetBundle manifest itself. It uses the
			// same timeout as the resconfig download.
			float timer = 0f;
			using (WWW www = new WWW(_url + ABUtility.GetPlatformName()))		// 下载download目录，下载download目录下的manifest文件
			{
				while (!www.isDone && Application.internetReachability != NetworkReachability.NotReachable)
				{
					yield return null;
					timer += Time.deltaTime;
					if (timer > timeOut) {
						break;
					}
				}
				// A timeout leaves isDone false, so it also ends up here. This path reports
				// through OnDownloadFailed rather than a callback.
				if (!www.isDone || !string.IsNullOrEmpty(www.error))
				{
					FairyGUIUtils.ShowToast(LocalLanguage.NETWORK_ERROR);
					OnDownloadFailed();
					yield break;
				}

				AssetBundle bundle = www.assetBundle;
				AssetBundleManifest manifest = bundle.LoadAsset<AssetBundleManifest> ("AssetBundleManifest");		// 做过滤用的manifest
				Dictionary<string, bool> filter = new Dictionary<string, bool> ();
				filter [ABUtility.GetPlatformName ()] = true;		// 额外添加platform文件下载
				// Page bundle names are lowercased before the manifest lookup, while the role's
				// bundle name is passed as given.
				if (_type == DownloadType.Page) {						// 如果是page下载，把page独有的资源添加到filter文件过滤
					foreach (string assetBundleName in _pageSD.AssetBundles) {	//bundle包
						addBundleNameToFilter(assetBundleName.ToLower(),manifest,filter);	// 下载assetBundle包
					}
					foreach (string downloadFileName in _pageSD.DownlowdFiles) {	//额外文件，在assetbundle包之外
						filter [downloadFileName] = true;
					}
				} else {
					addBundleNameToFilter (_roleSD.AssetBundle,manifest,filter);
				}
				// Unload(true) also releases the loaded manifest object, so the filter must be
				// complete before this line.
				bundle.Unload (true);
				// The book's own extra files are added for both page and role downloads.
				foreach (string downloadFileName in _bookSD.DownlowdFiles) {
					filter [downloadFileName] = true;
				}
				setConfigCompare (filter);		// 真正建立比较：根据过滤器（platform包以及控制文件, bookSD.DownloadFiles）

				var reses = _resConfigCompare.WaitUpdateReses;				// 伪注册：已经是下载.download路径下,覆盖
				foreach (ResConfigItem resConfigItemItem in reses) {	
					// The manifest bytes already in memory are saved into download/ and recorded
					// as downloaded.
					if (resConfigItemItem.name == ABUtility.GetPlatformName ()) {
						var filePath = _downloadPath + resConfigItemItem.name;
						if (File.Exists (filePath)) {
							File.Delete (filePath);
						}
						File.WriteAllBytes (filePath, www.bytes);
						_resConfigCompare.RecordResDownloaded (resConfigItemItem);
						break;
					}
				}
				// Downloading continues in a new coroutine and this one ends.
				StartCoroutine(DownloadAssets());		// 继续下载
			}
		}  

		/// <summary>
		/// 领取Reses中的文件下载
		/// </summary>
		public IEnumerator DownloadAssets()
		{
			#region --------超时参数---------
			float timer = 0f;
			bool timeout = false;
			#endregion
			bool hasError = false;
			// Progress is (current item progress × item size + downloadSize) × 100 / TotalSize.
			// For example, TotalSize 1000, downloadSize 400 and a 200-byte item half done give
			// 50%.
			int downloadSize = _resConfigCompare.TotalSize - _resConfigCompare.DownloadSize;
			int totalSize = _resConfigCompare.TotalSize;

			var resList = _resConfigCompare.WaitUpdateReses;
			foreach (ResConfigItem item in resList) {
				Debug.Log("start download: " + item.name);
				// Names that come from the remote config are rejected if they resolve outside
				// download/, and the whole run then ends as a failure.
				if (!IsInsideDownloadPath(_downloadPath + item.name)) {
					Debug.LogError("DownloadAssets invalid file name: " + item.name);
					hasError = true;
					break;
				}
				using (WWW www = new WWW(_url + item.name))
				{
					int downloadedsize = 0;
					while (!www.isDone && Application.internetReachability != NetworkReachability.NotReachable) {
						int downsize = (int)(www.progress * item.size);
						int percent = (int)((www.progress * item.size + downloadSize) * 100f / totalSize);
						// The progress event is dispatched before _downloadPercent is assigned, so
						// a listener that reads DownloadPercent during the event gets the previous
						// value.
						if (_downloadPercent != percent) {
							Debug.Log(item.name + ": " + _downloadPercent + "%");
							GlobalEvent.Instance.Dispatch ((int)DownloadEvent.DOWNLOAD_PROGRESS, this);
							_downloadPercent = percent;
						}
						// The timer resets whenever the byte estimate changes, so a timeout here
						// means 20 seconds with no visible progress, not 20 seconds in total.
						if (downsize != downloadedsize) {
							timer = 0f;
						} else {
							timer += Time.deltaTime;
							if (timer > timeOut) {
								timeout = true;
								break;
							}
						}
						downloadedsize = downsize;
						yield return null;
					}	
					// Stops at the first failed item. Files written earlier stay in download/ and
					// stay recorded in the comparer.
					if (timeout || !www.isDone || !string.IsNullOrEmpty(www.error))
					{
						Debug.Log ("DownloadAssets Error:" + www.error);
						hasError = true;
						PTAndroidInterface.Instance.ExecuteKeyboardAdjust();
						FairyGUIUtils.ShowToast(LocalLanguage.NETWORK_ERROR);
						break;
					}
					string filePath = _downloadPath + item.name;
					if (File.Exists (filePath)) {
						File.Delete (filePath);
					}
					File.WriteAllBytes (filePath, www.bytes);
					_resConfigCompare.RecordResDownloaded (item);
					downloadSize += item.size;
				}
			}
			if (hasError)
			{
				OnDownloadFailed();
			}
			else
			{
				_resConfigCompare.OnResAllDownloaded();		// 下载资源完成（注册过滤后的config）

                // Forces CachedSize to reread the newly registered config on its next read.
                _cachedSize = -1;

				// 解压缩lua script 文件夹
				string scriptPath = string.Format ("{0}{1}_Lua.zip", _downloadPath, _bookSD.BundleName);
				if (File.Exists (scriptPath)) {
					ZipManager.Instance.UnzipFileToPath("file://"+scriptPath, Application.persistentDataPath+"/Lua", (bool succes)=>
						{
							OnDownloadFinished();
						});
				} else {
					OnDownloadFinished();
				}
			}
		}

		public void OnDownloadFinished()
		{
			// The finish event goes out before the manager records the download and before
			// download/ is emptied.
			GlobalEvent.Instance.Dispatch((int)DownloadEvent.DOWNLOAD_FINISH, this);
			switch (_type) {
			case DownloadType.Book:
				SingletonComponent<BookDownloadManager> .Instance.SetBookDownloaded (_bookSD.BookId);
				break;
			case DownloadType.Page:
				SingletonComponent<BookDownloadManager> .Instance.SetPageDownloaded (_pageSD.EntryId);
				break;
			case DownloadType.Role:
				// A role is recorded through SetPageDownloaded, using the role's EntryId.
				SingletonComponent<BookDownloadManager> .Instance.SetPageDownloaded (_roleSD.EntryId);
				break;
			}

			//删除Download文件夹
			DeleteDir(_downloadPath);

			_downloading = false;
		}

		/// <summary>
		/// Empties the folder but keeps the folder itself. A missing folder counts as success, and
		/// any exception returns false with the remaining entries left in place.
		/// </summary>
		public bool DeleteDir(string strPath)
		{
			try
			{
				strPath=strPath.Trim().ToString();
				if(Directory.Exists(strPath))
				{
					string[] strDirs=Directory.GetDirectories(strPath);
					string[] strFiles=Directory.GetFiles(strPath);
					foreach(string strFile in strFiles)
					{
						File.Delete(strFile);
					}
					foreach(string strdir in strDirs)
					{
						Directory.Delete(strdir,true);
					}
				}
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Only signals failure. Files already written and the comparer's recorded items stay as
		/// they are.
		/// </summary>
		private void OnDownloadFailed()
		{
			GlobalEvent.Instance.Dispatch((int)DownloadEvent.DOWNLOAD_FAILED, this);
			_downloading = false;
			FairyGUIUtils.ShowToast(LocalLanguage.NETWORK_ERROR);
		}

		/// <summary>
		/// 此方法没用过，暂时没有确认,多线程同步下载
		/// </summary>
		public void DownloadAssetsByWebClient()
		{
			_downloaderPool = new Dictionary<HttpDataDownLoader, ResConfigItem> ();
			_waitDownloadAssetsInfo = new List<ResConfigItem>();
			_waitDownloadAssetsInfo.AddRange(_resConfigCompare.WaitUpdateReses);
			_curDownloadAssetSize = _resConfigCompare.TotalSize - _resConfigCompare.DownloadSize;
			if (_waitDownloadAssetsInfo.Count > 0) {
				// Two calls start up to two downloads at once. Later items start one per finished
				// download, in DownloadSingleAssetComplete.
				StartDownloadSingleAsset ();
				StartDownloadSingleAsset();
			}
		}

		/// <summary>
		/// Takes the first waiting item, deletes any old local copy, and registers a downloader
		/// that writes straight to the item's path in download/. Update then polls it.
		/// </summary>
		void StartDownloadSingleAsset(){
			if (_waitDownloadAssetsInfo.Count <= 0) {
				return;
			}
			ResConfigItem config = _waitDownloadAssetsInfo [0];
			string localFilePath = _downloadPath + config.name;
			if (!IsInsideDownloadPath(localFilePath)) {
				Debug.LogError("DownloadAssets invalid file name: " + config.name);
				_waitDownloadAssetsInfo.Remove (config);
				OnDownloadFailed();
				return;
			}
			if (File.Exists (localFilePath)) {
				File.Delete (localFilePath);
			}
			HttpDataDownLoader downloader = new HttpDataDownLoader (_url + config.name, 60000, true, localFilePath);
			_downloaderPool.Add (downloader, config);
			_waitDownloadAssetsInfo.Remove (config);
		}

		/// <summary>
		/// Example with base .../download/: the name "../x" resolves above the base and returns
		/// false. An empty name resolves to the base itself, which is not longer than the base, so
		/// it also returns false. The comparison is ordinal and case-sensitive.
		/// </summary>
		private bool IsInsideDownloadPath(string filePath)
		{
			string basePath = Path.GetFullPath(_downloadPath);
			if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) && !basePath.EndsWith(Path.AltDirectorySeparatorChar.ToString())) {
				basePath += Path.DirectorySeparatorChar;
			}
			string fullPath = Path.GetFullPath(filePath);
			return fullPath.Length > basePath.Length && fullPath.StartsWith(basePath, StringComparison.Ordinal);
		}

		void DownloadAssetError(HttpDataDownLoader downloader, ResConfigItem configItem){
			Debug.Log ("DownloadAssets Error:" + downloader.ErrorMsg);
			PTAndroidInterface.Instance.ExecuteKeyboardAdjust();
			FairyGUIUtils.ShowToast(LocalLanguage.NETWORK_ERROR);
			OnDownloadFailed();
			// The failed item goes back to the end of the waiting list after the failure event has
			// been sent.
			_waitDownloadAssetsInfo.Add (configItem);
		}

		void DestroyDownloader(HttpDataDownLoader downloader ){
			downloader.Dispose ();
			_downloaderPool.Remove (downloader);
		}

		void DownloadAssetsComplete(HttpDataDownLoader downloader ){
			_resConfigCompare.OnResAllDownloaded();		// 下载资源完成（注册过滤后的config）
			_cachedSize = -1;
			string scriptPath = string.Format ("{0}{1}_Lua.zip", _downloadPath, _bookSD.BundleName);
			if (File.Exists (scriptPath)) {
				ZipManager.Instance.UnzipFileToPath("file://"+scriptPath, Application.persistentDataPath+"/Lua", (bool succes)=>
					{
						OnDownloadFinished();
					});
			} else {
				OnDownloadFinished();
			}
		}

		void DownloadSingleAssetComplete(HttpDataDownLoader downloader, ResConfigItem configItem){
			if (!string.IsNullOrEmpty(downloader.ErrorMsg))
			{
				DownloadAssetError(downloader, configItem);
			}
			else
			{
				_resConfigCompare.RecordResDownloaded (configItem);
				_curDownloadAssetSize += configItem.size;
				if (_waitDownloadAssetsInfo.Count > 0) {
					StartDownloadSingleAsset ();
				} else if (_downloaderPool.Count == 1) {
					DownloadAssetsComplete (downloader);
				}
			}
			DestroyDownloader (downloader);
		}


		void UpdateDownloadAssetProgress(HttpDataDownLoader downloader, ResConfigItem configItem){
			int percent = (int)((downloader.Progress * configItem.size + _curDownloadAssetSize) * 100f / _resConfigCompare.TotalSize);
			// Here the percent only ever rises, whereas DownloadAssets reports any change.
			if (_downloadPercent < percent) {
				_downloadPercent = percent;
				Debug.Log(configItem.name + ": " + _downloadPercent + "%");
				GlobalEvent.Instance.Dispatch ((int)DownloadEvent.DOWNLOAD_PROGRESS, this);
			}
		}

		void UpdateDownloadAssetState(){
			if (_downloaderPool == null || _downloaderPool.Count <= 0) {
				return;
			}
			// The keys are copied first because completing a download removes entries from the
			// pool and can add new ones; new downloaders are polled on the next frame.
			List<HttpDataDownLoader> keys = new List<HttpDataDownLoader>(_downloaderPool.Keys);
			Debug.Log ("UpdateDownloadAssetState "+keys.Count);
			for (int i = 0; i < keys.Count; i++) {
				HttpDataDownLoader downloader = keys [i];
				ResConfigItem configItem;
				_downloaderPool.TryGetValue (downloader, out configItem);
				if (downloader.IsDone) {
					Debug.Log("DownloadSingleAssetComplete ");
					DownloadSingleAssetComplete (downloader, configItem);
				} else {
					Debug.Log("UpdateDownloadAssetProgress ");
					UpdateDownloadAssetProgress (downloader, configItem);
				}
			}
		}

		void Update(){
			// Does nothing unless the pool has entries, and only DownloadAssetsByWebClient fills
			// it.
			UpdateDownloadAssetState ();
		}
	}
}

using UnityEngine;

namespace RalviTor.HotUpdate
{
	/// <summary>
	/// Base of a hot-update screen. It asks the update-info server (PTUpdateInfo) whether this app
	/// version has resources online; if so PTResUpdate compares the remote resconfig.xml with the
	/// local one (both in the projectTag folder) and reports what is to fetch through
	/// OnReadyToDownloadRes, where the subclass calls resUpdater.StartDownLoadRes(). Every way out
	/// (done, nothing new, no server, no network, an error) ends in OnHotUpdateFinished, once: the
	/// game then goes on with what it has.
	/// The info url is GlobalData.ServerAddress (MIRENOR_SERVER) + "/hotupdate/info" when that is
	/// set, otherwise the updateInfoUrl set on the component; with neither, no check is made.
	/// </summary>
	public abstract class PTHotUpdate : MonoBehaviour
	{
		/// <summary>
		/// The texts the update reports in.
		/// </summary>
		public class UpdateInstruction
		{
			public string checkFailed;
			public string noNewRes;
			public string newAppVersion;
			public string notEnoughSpace;
			public string downloadFailed;
			public string timeOut;
		}

		public const string ServerPath = "/hotupdate/info";

		public string updateInfoUrl = "";
		public string gameId = "YOUR_GAME_ID";
		public string appSecretKey = "YOUR_APP_SECRET_KEY";
		/// <summary>
		/// The resource folder under the version url and under the local bundle folders.
		/// </summary>
		public string projectTag = "brararix";

		protected UpdateInstruction defaultInstrCN = new UpdateInstruction
		{
			checkFailed = "检查更新失败，使用本地资源",
			noNewRes = "没有新资源",
			newAppVersion = "有新版本：",
			notEnoughSpace = "存储空间不足，还差(MB)：",
			downloadFailed = "资源下载失败：",
			timeOut = "请求超时",
		};

		protected UpdateInstruction updateInstruction;
		protected PTResUpdate resUpdater;
		protected PTUpdateInfo updateInfo;
		bool mFinished;

		public string UpdateInfoUrl
		{
			get
			{
				string server = GlobalData.ServerAddress;
				if (!string.IsNullOrEmpty(server))
				{
					return server.TrimEnd('/') + ServerPath;
				}
				return updateInfoUrl;
			}
		}

		void Awake()
		{
			resUpdater = GetComponent<PTResUpdate>();
			if (resUpdater == null)
			{
				resUpdater = gameObject.AddComponent<PTResUpdate>();
			}
			updateInfo = GetComponent<PTUpdateInfo>();
			if (updateInfo == null)
			{
				updateInfo = gameObject.AddComponent<PTUpdateInfo>();
			}
			updateInstruction = defaultInstrCN;
			SetLanguage();
			OnAwake();
		}

		/// <summary>
		/// Starts the check; url null or empty means UpdateInfoUrl.
		/// </summary>
		public void StartCheckUpdateInfo(string url)
		{
			mFinished = false;
			if (string.IsNullOrEmpty(url))
			{
				url = UpdateInfoUrl;
			}
			OnStartCheckResInfo();
			if (string.IsNullOrEmpty(url))
			{
				Debug.Log("PTHotUpdate: no update-info url, hot update skipped");
				FinishHotUpdate();
				return;
			}
			updateInfo.StartUpdateInfo(url, gameId, appSecretKey, OnUpdateInfo);
		}

		void OnUpdateInfo(PTUpdateInfo.UpdateInfoResult result, ServerResponsData data)
		{
			if (result != PTUpdateInfo.UpdateInfoResult.HasRes)
			{
				Debug.Log("PTHotUpdate: " + (result == PTUpdateInfo.UpdateInfoResult.Error ? updateInstruction.checkFailed : updateInstruction.noNewRes));
				FinishHotUpdate();
				return;
			}
			if (updateInfo.HasNewAppVersion())
			{
				Debug.Log("PTHotUpdate: " + updateInstruction.newAppVersion + data.version_latest);
			}
			resUpdater.StartUpdateResVersion(OnResUpdate, projectTag);
		}

		void OnResUpdate(PTResUpdate.UpdateResult result, object msg)
		{
			switch (result)
			{
			case PTResUpdate.UpdateResult.ReadyToDown:
				string[] versions = msg as string[];
				OnReadyToDownloadRes(versions[0], versions[1], resUpdater.TotalMBNeedDown, (int)resUpdater.TotalNumNeedDown);
				break;
			case PTResUpdate.UpdateResult.StartDownloadRes:
				OnStartDownloadRes();
				break;
			case PTResUpdate.UpdateResult.FinishDownloadItem:
				OnFinishDownloadItem(msg as string);
				break;
			case PTResUpdate.UpdateResult.FinishDownloadRes:
				OnFinishDownloadRes();
				break;
			case PTResUpdate.UpdateResult.Success:
				FinishHotUpdate();
				break;
			case PTResUpdate.UpdateResult.NoNewRes:
				Debug.Log("PTHotUpdate: " + updateInstruction.noNewRes);
				FinishHotUpdate();
				break;
			case PTResUpdate.UpdateResult.NotAvalibaleSpace:
				Debug.LogWarning("PTHotUpdate: " + updateInstruction.notEnoughSpace + msg);
				FinishHotUpdate();
				break;
			case PTResUpdate.UpdateResult.TimeOut:
				Debug.LogWarning("PTHotUpdate: " + updateInstruction.timeOut);
				FinishHotUpdate();
				break;
			default:
				Debug.LogWarning("PTHotUpdate: " + updateInstruction.downloadFailed + msg);
				FinishHotUpdate();
				break;
			}
		}

		void FinishHotUpdate()
		{
			if (mFinished)
			{
				return;
			}
			mFinished = true;
			OnHotUpdateFinished();
		}

		protected virtual void OnAwake()
		{
		}

		/// <summary>
		/// Chooses updateInstruction; it starts as defaultInstrCN.
		/// </summary>
		protected virtual void SetLanguage()
		{
		}

		protected virtual void OnStartCheckResInfo()
		{
		}

		/// <summary>
		/// Resources are waiting online; the download starts when resUpdater.StartDownLoadRes() is
		/// called, which this default does.
		/// </summary>
		protected virtual void OnReadyToDownloadRes(string remoteResVersion, string localResVersion, float totalmb, int updatecount)
		{
			resUpdater.StartDownLoadRes();
		}

		protected virtual void OnStartDownloadRes()
		{
		}

		protected virtual void OnFinishDownloadRes()
		{
		}

		protected virtual void OnFinishDownloadItem(string key)
		{
		}

		protected virtual void OnHotUpdateFinished()
		{
		}
	}
}

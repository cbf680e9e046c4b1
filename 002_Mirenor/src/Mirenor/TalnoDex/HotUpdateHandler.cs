/*
 * Drives the startup resource update behind a full-screen FairyGUI loading view. Start sizes the
 * view and copies resources to the persistent path; its callback either finishes at once when
 * Utils.IsPaibot() holds or begins the update check. When the base class reports a pending
 * download, the handler sets isDownload, starts the download, and Update then writes the progress
 * percentage each frame. On finish, it adds Loading to the panel and removes itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using Mirenor;
using Mirenor.TalnoDex;
using RalviTor.Core;
using RalviTor.AssetBundles;
using RalviTor.HotUpdate;
using FairyGUI;
using Mirenor.TalnoDex.I18n;
namespace  Mirenor.TalnoDex{
	
	public class HotUpdateHandler : PTHotUpdate {
		bool isDownload;
		GComponent _loadingView;
		GTextField _loadingText;

		/// <summary>
		/// For a language other than Chinese or English this gives null, and the concatenations
		/// below then show only the percentage, such as "0%".
		/// </summary>
		string _showText
		{
			get {
				switch (I18nMgr.language) {
				case Language.Chinese: 
					return "资源下载中..."; 
					
				case Language.English: 
					return "Downloading...";
					
				default:
					return null;
				}
			}
		}


		override protected  void OnAwake ()
		{
				
		}

		IEnumerator Start(){
			_loadingView = GameObject.Find ("UIPanel").GetComponent<UIPanel> ().ui;
			_loadingView.SetSize (GRoot.inst.width, GRoot.inst.height);

            if (Utils.IsPaibot())
            {
                PTMonoSingleton<PTResourceManager>.Instance.SyncResToPersistentPath(OnHotUpdateFinished);
            }else
            {
                PTMonoSingleton<PTResourceManager>.Instance.SyncResToPersistentPath(() => { StartCheckUpdateInfo(null); });
            }
            
			// The splash is hidden after a 0.1-second wait, whichever branch was taken.
			yield return new WaitForSeconds(0.1f);
			PTAndroidInterface.Instance.CallMethod("hideMirenorSplash");
		}

        override protected void SetLanguage()
		{
			updateInstruction = defaultInstrCN;
		}

		override protected  void OnStartCheckResInfo ()
		{

		}
		
		override  protected  void OnReadyToDownloadRes (string remoteResVersion, string localResVersion, float totalmb, int updatecount)
		{
			isDownload = true;
			// _loadingText is assigned in the same call that sets isDownload, so Update never
			// reads it before it exists.
			_loadingText = _loadingView.GetChild ("text").asTextField;
			_loadingText.text =  _showText + "0%";
			resUpdater.StartDownLoadRes ();
			Debug.Log (">>>>> begin downloading assetbundle.");
		}

		override  protected void OnStartDownloadRes ()
		{
		
		}
		
		override  protected void OnFinishDownloadRes ()
		{
		
		}
		
		override  protected void OnFinishDownloadItem (string key)
		{
			
		}
		
		
		override  protected void OnHotUpdateFinished ()
		{
			Debug.Log (">>>>> successfully finish hotupdate.");
			// Loading is added to the panel before this component is destroyed.
			GameObject.Find ("UIPanel").AddComponent<Loading>();
			isDownload = false;
			Destroy (this);

            PTAndroidInterface.Instance.CallMethod("hideMirenorSplash");
        }
		
		void Update(){
			if (isDownload) {
				// The progress is truncated to a whole percent: 0.456 becomes (int)45.6 = 45,
				// giving "Downloading...45%".
				_loadingText.text = _showText + ((int)(resUpdater.DownLoadProgress * 100f)).ToString() + "%";
			}
		}
		
	}
}

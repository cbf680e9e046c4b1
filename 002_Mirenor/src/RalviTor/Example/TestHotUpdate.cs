/*
 * Subclasses the hot-update base to pick the Chinese default prompt text and track the download
 * state: mDownloading turns true once the download is ready to start and false when it finishes,
 * and completion logs a warning.
 */
using UnityEngine;
using RalviTor.HotUpdate;

namespace RalviTor.Example
{
    public class TestHotUpdate : PTHotUpdate
    {
        /// <summary>
        /// Only written by the callbacks below; nothing here reads it.
        /// </summary>
        bool mDownloading = false;
        protected override void SetLanguage()
        {
            //Sets the language when the relevant prompt.
            updateInstruction = defaultInstrCN;
        }

        protected override void OnReadyToDownloadRes(string remoteResVersion, string localResVersion, float totalmb, int updatecount)
        {
            mDownloading = true;
        }

        protected override void OnStartCheckResInfo()
        {
            
        }

        protected override void OnStartDownloadRes()
        {
            
        }

        protected override void OnFinishDownloadRes()
        {
            mDownloading = false;
        }

        protected override void OnHotUpdateFinished()
        {
            //print the update finished.
            Debug.LogWarning("更新结束了，开始游戏");
        }

        void OnGUI()
        {
        }
    }
}

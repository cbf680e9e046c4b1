using System.Collections.Generic;
using UnityEngine;

namespace Mirenor.ResConfig
{
    /// <summary>
    /// Same interface as ResConfigComparer, with the three configs held in ResConfigHandler
    /// objects: cur from the remote text, old from targetPath, download from downloadPath.
    /// </summary>
    public class ResConfigComparerNew
    {
        private ResConfigHandler cur;

        private ResConfigHandler old;

        private ResConfigHandler download;

        private Dictionary<string, ResConfigItem> diffTotalDic;

        private Dictionary<string, ResConfigItem> diffDic;

        private string _targetPath;

        private string _downloadPath;

        public ResConfigComparerNew(string text, string targetPath, string downloadPath, Dictionary<string, bool> allowUpdateNames = null)
        {

            cur = new ResConfigHandler();
            old = new ResConfigHandler();
            download = new ResConfigHandler();
            _targetPath = targetPath;
            _downloadPath = downloadPath;

            cur.LoadFromContent(text);
            old.LoadFromFile(targetPath);
            download.LoadFromFile(downloadPath);
            if(allowUpdateNames == null)
            {
                diffTotalDic = old.NeedUpdateItems(cur);
                // Derived from diffTotalDic, so it must be computed after it.
                diffDic = download.NeedUpdateItems(diffTotalDic);
            }
            else
            {

            }


        }


        /// <summary>
        /// Gets the size of the total.
        /// 
        /// @return the size of the total
        /// </summary>
        public int TotalSize
        {
            get { return 0; }
        }

        public int DownloadSize
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the wait update reses.
        /// 
        /// @return the wait update reses
        /// </summary>
        public List<ResConfigItem> WaitUpdateReses
        {

            get { return new List<ResConfigItem>(diffDic.Values); }
        }

        /// <summary>
        /// Gets the total update reses.
        /// 
        /// @return the total update reses
        /// </summary>
        public List<ResConfigItem> TotalUpdateReses
        {
            get { return new List<ResConfigItem>(diffTotalDic.Values); }
        }

        /// <summary>
        /// Record res download.
        /// 
        /// @param item the item
        /// </summary>
        public void RecordResDownloaded(ResConfigItem item)
        {
            // The record takes the remote version before saving, and it is saved after every item.
            download.res_version = cur.res_version;
            download.AddRecord(item);
            download.Save(_downloadPath);

        }

        /// <summary>
        /// 当资源下载完成，调用此接口
        /// </summary>
        public void OnResAllDownloaded()
        {
            // Only config records are merged into old and saved; no resource files are copied
            // here.
            old.res_version = download.res_version;
            old.AddRecords(download.items);
            old.Save(_targetPath);
        }



    }
}

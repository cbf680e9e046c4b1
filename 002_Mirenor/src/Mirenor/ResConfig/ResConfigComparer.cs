/*
 * Works out which resources listed in a new resconfig.xml text must be downloaded, and tracks the
 * download's progress across runs. The constructor parses three configs: the new config text
 * (xmlDoc), the installed targetPath/resconfig.xml (targetDoc) and the download record
 * downloadPath/resconfig.xml (downloadedDoc). From them it fills needDownloadConfigItems with
 * items that differ from the installed copy, and waitDownloadConfigItems with those items still
 * absent from the download record. Callers fetch WaitUpdateReses, report each file through
 * RecordResDownloaded, then call OnResAllDownloaded once to copy the files into the target folder
 * and stamp its config with the new res_version. Sizes are int sums of each item's size attribute.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;

namespace Mirenor.ResConfig
{
    public class ResConfigComparer
    {
        /** The m xml doc. */
        private XmlDocument xmlDoc;

        /** name_path_hash. */
        private XmlDocument targetDoc;

        /** The downloaded doc. */
        private XmlDocument downloadedDoc;

        /// <summary>
        /// Stays null when targetPath is null, and ComparerPath then skips loading the installed
        /// config.
        /// </summary>
        private string targetFilePath;

        private string targetTmpPath;
        private string downloadTmpPath;

        /// <summary>
        /// Sum of sizes still waiting after the download record is checked; DownloadSize reports
        /// it, and RecordResDownloaded does not reduce it.
        /// </summary>
        private int totalWaitSize = 0;

        /// <summary>
        /// Sum of sizes of every item in needDownloadConfigItems, as reported by TotalSize.
        /// </summary>
        private int totalNeedSize = 0;

        /// <summary>
        /// A copy of needDownloadConfigItems minus the entries already recorded in the download
        /// folder with the same hash; RecordResDownloaded removes entries as they finish.
        /// </summary>
        private Dictionary<string, ResConfigItem> waitDownloadConfigItems;

        private Dictionary<string, ResConfigItem> needDownloadConfigItems;
        /// <summary>
        /// Only its keys are checked, through ContainsKey; the bool values are never read.
        /// </summary>
        private Dictionary<string, bool> allowNamesDic;
        /// <summary>
        /// 创建Config文件对比分析类
        /// /// </summary>
        /// <param name="text">target file doc.</param>
        /// <param name="targetPath">download path.</param>
        /// <param name="downloadPath">download path.</param>
        /// <param name="allowNames">allow names.</param>
        public ResConfigComparer(string text, string targetPath, string downloadPath, Dictionary<string, bool> allowNames = null)
        {
            if (targetPath != null)
            {
                targetFilePath = targetPath + "/resconfig.xml";
            }
            allowNamesDic = allowNames;
            targetTmpPath = targetPath;
            downloadTmpPath = downloadPath;
            // All comparison work happens here, so the getters show the state at construction plus
            // any RecordResDownloaded removals.
            ComparerPath(text, targetPath);
        }


        /// <summary>
        /// Gets the size of the total.
        /// 
        /// @return the size of the total
        /// </summary>
        public int TotalSize
        {
            get { return totalNeedSize; }
        }

        public int DownloadSize
        {
            get { return totalWaitSize; }
        }

        /// <summary>
        /// Gets the wait update reses.
        /// 
        /// @return the wait update reses
        /// </summary>
        public List<ResConfigItem> WaitUpdateReses
        {

            // Each call returns a new list, so callers can change it without touching the tracked
            // dictionary.
            get { return new List<ResConfigItem>(waitDownloadConfigItems.Values); }
        }

        /// <summary>
        /// Gets the total update reses.
        /// 
        /// @return the total update reses
        /// </summary>
        public List<ResConfigItem> TotalUpdateReses
        {
            get { return new List<ResConfigItem>(needDownloadConfigItems.Values); }
        }

        /// <summary>
        /// Record res download.
        /// 
        /// @param item the item
        /// </summary>
        public void RecordResDownloaded(ResConfigItem item)
        {
            // The item is removed from the waiting set and upserted into the download record, so a
            // later comparer using the same downloadPath treats it as already fetched.
            if (waitDownloadConfigItems.ContainsKey(item.name))
            {
                waitDownloadConfigItems.Remove(item.name);
            }
            XmlNode configNode = downloadedDoc.SelectSingleNode("config");
            bool contain = false;
            XmlNodeList arr = configNode.ChildNodes;
            foreach (XmlElement element in arr)
            {
                string name = element.GetAttribute("name");
                if (name == item.name)
                {
                    element.SetAttribute("path", item.path);
                    element.SetAttribute("hash", item.hash);
                    element.SetAttribute("size", item.size.ToString());
                    contain = true;
                    break;
                }
            }
            if (!contain)
            {
                XmlNode itemNode = downloadedDoc.CreateElement("item");
                itemNode.Attributes.Append(CreateAttribute(itemNode, "name", item.name));
                itemNode.Attributes.Append(CreateAttribute(itemNode, "path", item.path));
                itemNode.Attributes.Append(CreateAttribute(itemNode, "hash", item.hash));
                itemNode.Attributes.Append(CreateAttribute(itemNode, "size", item.size.ToString()));
                configNode.AppendChild(itemNode);
            }
            // The record is saved after every item, so an interrupted download resumes from what
            // was already recorded.
            downloadedDoc.Save(downloadTmpPath + "/resconfig.xml");
        }

        /// <summary>
        /// 当资源下载完成，调用此接口
        /// </summary>
        public void OnResAllDownloaded()
        {
            // Nothing happens unless both folders exist.
            if (targetTmpPath != null && Directory.Exists(targetTmpPath) && downloadTmpPath != null && Directory.Exists(downloadTmpPath))
            {
                // With no installed config, a new one is created holding only the new res_version,
                // so AddToTargetResConfig has a config node to add to.
                if(targetDoc == null)
                {
                    targetDoc = new XmlDocument();
                    XmlElement element = targetDoc.CreateElement("config");
                    string resVersion = xmlDoc.SelectSingleNode("config").Attributes["res_version"].Value;
                    element.SetAttribute("res_version", resVersion);
                    targetDoc.AppendChild(element);
                    targetDoc.Save(targetTmpPath + "/resconfig.xml");
                }
                foreach (var item in needDownloadConfigItems)
                {
                    // Names that resolve outside either folder, such as "../x", are skipped.
                    if (!IsUnderFolder(downloadTmpPath, item.Value.name) || !IsUnderFolder(targetTmpPath, item.Value.name))
                    {
                        continue;
                    }
                    // Items whose file is not in the download folder are not added to the target
                    // config, so a later comparison finds them different again.
                    if (File.Exists(downloadTmpPath + "/" + item.Value.name))
                    {
                        if (File.Exists(targetTmpPath + "/" + item.Value.name))
                        {
                            File.Delete(targetTmpPath + "/" + item.Value.name);
                        }
                        // File.Copy without an overwrite flag throws when the destination exists,
                        // which is why the old file is deleted first.
                        File.Copy(downloadTmpPath + "/" + item.Value.name, targetTmpPath + "/" + item.Value.name);
                        AddToTargetResConfig(item.Value);
                    }
                }
                // The version is stamped only after every file has been copied and recorded.
                targetDoc.SelectSingleNode("config").Attributes["res_version"].Value = xmlDoc.SelectSingleNode("config").Attributes["res_version"].Value;
                if (File.Exists(targetTmpPath + "/resconfig.xml"))
                {
                    File.Delete(targetTmpPath + "/resconfig.xml");
                }
                targetDoc.Save(targetTmpPath + "/resconfig.xml");
            }
        }

        private static bool IsUnderFolder(string folder, string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            // The trailing separator stops a sibling folder from matching. For example, folder
            // "/data/res" gives root "/data/res/"; "a/b.ab" resolves to "/data/res/a/b.ab" and
            // passes, "../other" resolves to "/data/other" and fails, and "/data/res2/x" does not
            // start with "/data/res/".
            string root = Path.GetFullPath(folder).TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(folder + "/" + name);
            return full.StartsWith(root, StringComparison.Ordinal);
        }

        /// <summary>
        /// 将资源文件对应的config写入对应的资源目录
        /// </summary>
        /// <param name="item">Item.</param>
        private void AddToTargetResConfig(ResConfigItem item)
        {
            // This is the same upsert RecordResDownloaded performs, but on the installed config.
            // It saves after every item, so if copying stops partway, the config lists only the
            // files copied so far.
            XmlNode configNode = targetDoc.SelectSingleNode("config");
            bool contain = false;
            XmlNodeList arr = configNode.ChildNodes;
            foreach (XmlElement element in arr)
            {
                string name = element.GetAttribute("name");
                if (name == item.name)
                {
                    element.SetAttribute("path", item.path);
                    element.SetAttribute("hash", item.hash);
                    element.SetAttribute("size", item.size.ToString());
                    contain = true;
                    break;
                }
            }
            if (!contain)
            {
                XmlNode itemNode = targetDoc.CreateElement("item");
                itemNode.Attributes.Append(CreateAttribute(itemNode, "name", item.name));
                itemNode.Attributes.Append(CreateAttribute(itemNode, "path", item.path));
                itemNode.Attributes.Append(CreateAttribute(itemNode, "hash", item.hash));
                itemNode.Attributes.Append(CreateAttribute(itemNode, "size", item.size.ToString()));
                configNode.AppendChild(itemNode);
            }
            if (File.Exists(targetTmpPath + "/resconfig.xml"))
            {
                File.Delete(targetTmpPath + "/resconfig.xml");
            }
            targetDoc.Save(targetTmpPath + "/resconfig.xml");
        }

        /// <summary>
        /// xml节点添加属性
        /// 
        /// @param node
        /// @param attributeName
        /// @param value
        /// @return
        /// </summary>
        private XmlAttribute CreateAttribute(XmlNode node, string attributeName, string value)
        {
            // SetNamedItem already attaches the attribute to node; any exception makes the method
            // return null.
            try
            {
                XmlDocument doc = node.OwnerDocument;
                XmlAttribute attr = null;
                attr = doc.CreateAttribute(attributeName);
                attr.Value = value;
                node.Attributes.SetNamedItem(attr);
                return attr;
            }
            catch (Exception ex)
            {
                string blargh = ex.Message;
                return null;
            }
        }


        /// <summary>
        /// Comparers the path.
        /// 
        /// @param text the config content
        /// @param targetPath the target path
        /// </summary>
        private void ComparerPath(string text, string targetPath)
        {
            xmlDoc = null;
            targetDoc = null;
            if (text != null)
            {
                xmlDoc = new XmlDocument();
                // With no resolver, external resources such as DTDs are not fetched while the
                // config text is parsed.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(text);
            }
            if (targetPath != null && File.Exists(targetFilePath))
            {
                targetDoc = new XmlDocument();
                XmlReaderSettings settings = new XmlReaderSettings();
                // Comments are dropped because the loops over config's children cast every child
                // node to XmlElement.
                settings.IgnoreComments = true;
                XmlReader reader = XmlReader.Create(targetFilePath, settings);
                targetDoc.Load(reader);
                reader.Close();
            }
            ComparerXmlDocument();
        }

        /// <summary>
        /// Comparers the xml document.
        /// </summary>
        private void ComparerXmlDocument()
        {
            // Without an allow list, every item in the new config is needed unless the installed
            // config has the same name with the same hash. For example, new entries a(hash1, 10)
            // and b(hash2, 20) against an installed a(hash1) leave only b, so TotalSize is 20.
            needDownloadConfigItems = new Dictionary<string, ResConfigItem>();
            if (allowNamesDic==null)
            {
                if (xmlDoc != null)
                {
                    XmlNodeList arr = xmlDoc.SelectSingleNode("config").ChildNodes;
                    foreach (XmlElement element in arr)
                    {
                        string name = element.GetAttribute("name");
                        string path = element.GetAttribute("path");
                        string hash = element.GetAttribute("hash");
                        int size = int.Parse(element.GetAttribute("size"));
                        // Dictionary.Add throws on a duplicate name in the new config, and
                        // int.Parse throws on a missing or non-numeric size.
                        needDownloadConfigItems.Add(name, new ResConfigItem(name, path, hash, size));
                        totalNeedSize += size;
                    }
                }
                if (targetDoc != null)
                {
                    XmlNodeList arr = targetDoc.SelectSingleNode("config").ChildNodes;
                    foreach (XmlElement element in arr)
                    {
                        string name = element.GetAttribute("name");
                        string path = element.GetAttribute("path");
                        string hash = element.GetAttribute("hash");
                        int size = int.Parse(element.GetAttribute("size"));
                        if (needDownloadConfigItems.ContainsKey(name) && needDownloadConfigItems[name].hash == hash)
                        {
                            totalNeedSize -= needDownloadConfigItems[name].size;
                            needDownloadConfigItems.Remove(name);
                        }
                    }
                }
            }
            else
            {
                // With an allow list, an allowed name is needed when it is absent from the
                // installed config or has a different hash. A name not on the list is needed only
                // when it is installed with a different hash, so unlisted new items are not
                // fetched.
                Dictionary<string, ResConfigItem> needTargetConfigItem = new Dictionary<string, ResConfigItem>();
                if (targetDoc != null)
                {
                    XmlNodeList arr = targetDoc.SelectSingleNode("config").ChildNodes;
                    foreach (XmlElement element in arr)
                    {
                        string name = element.GetAttribute("name");
                        string path = element.GetAttribute("path");
                        string hash = element.GetAttribute("hash");
                        int size = int.Parse(element.GetAttribute("size"));
                        needTargetConfigItem.Add(name, new ResConfigItem(name, path, hash, size));
                    }
                }
                if (xmlDoc != null)
                {
                    XmlNodeList arr = xmlDoc.SelectSingleNode("config").ChildNodes;
                    foreach (XmlElement element in arr)
                    {
                        string name = element.GetAttribute("name");
                        string path = element.GetAttribute("path");
                        string hash = element.GetAttribute("hash");
                        int size = int.Parse(element.GetAttribute("size"));
                        if (allowNamesDic.ContainsKey(name))
                        {
                            if (!needTargetConfigItem.ContainsKey(name))
                            {
                                needDownloadConfigItems.Add(name, new ResConfigItem(name, path, hash, size));
                                totalNeedSize += size;
                            }
                            else if (needTargetConfigItem[name].hash != hash)
                            {
                                needDownloadConfigItems.Add(name, new ResConfigItem(name, path, hash, size));
                                totalNeedSize += size;
                            }
                        }
                        else if (needTargetConfigItem.ContainsKey(name) && needTargetConfigItem[name].hash != hash)
                        {
                            needDownloadConfigItems.Add(name, new ResConfigItem(name, path, hash, size));
                            totalNeedSize += size;
                        }
                    }
                }
            }

            // This must run after needDownloadConfigItems is complete, because the waiting set is
            // copied from it.
            ComparerDownloadedFiles();
        }


        /// <summary>
        /// Comparers the downloaded files.
        /// </summary>
        private void ComparerDownloadedFiles()
        {
            waitDownloadConfigItems = new Dictionary<string, ResConfigItem>();
            // The folder is created so that the download record can be saved into it.
            if (!Directory.Exists(downloadTmpPath))
            {
                Directory.CreateDirectory(downloadTmpPath);
            }
            foreach (var value in needDownloadConfigItems)
            {
                waitDownloadConfigItems.Add(value.Key, value.Value);
                totalWaitSize += value.Value.size;
            }
            // On the first run, a record is created with the new res_version and no items, so
            // every needed item waits.
            if (!File.Exists(downloadTmpPath + "/resconfig.xml"))
            {
                downloadedDoc = new XmlDocument();
                XmlElement element = downloadedDoc.CreateElement("config");
                string resVersion = xmlDoc.SelectSingleNode("config").Attributes["res_version"].Value;
                element.SetAttribute("res_version", resVersion);
                downloadedDoc.AppendChild(element);
                downloadedDoc.Save(downloadTmpPath + "/resconfig.xml");
            }
            else
            {
                downloadedDoc = new XmlDocument();
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                XmlReader reader = XmlReader.Create(downloadTmpPath + "/resconfig.xml", settings);
                downloadedDoc.Load(reader);
                reader.Close();
                // The record is stamped with the new version and re-saved. Entries whose hash
                // matches a waiting item are then treated as already downloaded. For example, if
                // b(hash2, 20) is needed and the record lists b with hash2, DownloadSize drops to
                // 0 while TotalSize stays 20.
                downloadedDoc.SelectSingleNode("config").Attributes["res_version"].Value = xmlDoc.SelectSingleNode("config").Attributes["res_version"].Value;
                if (File.Exists(downloadTmpPath + "/resconfig.xml"))
                {
                    File.Delete(downloadTmpPath + "/resconfig.xml");
                }
                downloadedDoc.Save(downloadTmpPath + "/resconfig.xml");
                XmlNodeList arr = downloadedDoc.SelectSingleNode("config").ChildNodes;
                foreach (XmlElement element in arr)
                {
                    string name = element.GetAttribute("name");
                    string hash = element.GetAttribute("hash");
                    if (waitDownloadConfigItems.ContainsKey(name) && waitDownloadConfigItems[name].hash == hash)
                    {
                        totalWaitSize -= waitDownloadConfigItems[name].size;
                        waitDownloadConfigItems.Remove(name);
                    }
                }
            }
        }

    }
}

/*
 * Extracts zip files into target folders through a temporary Zipper component and keeps a
 * persistent record of each successful extraction, keyed by zip path and holding a hash and a
 * target folder. Instance creates the single manager and loads the record file once; each success
 * updates the table in memory and rewrites the whole file. UnzipRecordedFileAutoMatic replays
 * every recorded extraction in turn, and the XML helpers look up a file's hash in resconfig.xml or
 * compare it with the recorded one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;
using Mirenor.ResConfig;
using System.Security.Cryptography;

public class ZipManager
{
    /// <summary>
    /// One line of the record file: zip path, hash and target folder, joined by commas and ended by
    /// a newline, which is the layout ReadRecord splits apart.
    /// </summary>
    private  class ZipRecord
    {
        public string filePath = string.Empty;
        public string targetPath = string.Empty;
        public string md5 = string.Empty;
        public ZipRecord(string file, string md5code, string targetpath)
        {
            filePath = file;
            md5 = md5code;
            targetPath = targetpath;
        }
        public string ToRecordString()
        {
            return string.Format("{0},{1},{2}\n", filePath, md5, targetPath);
        }
    }
    private static ZipManager _instance;
    private Dictionary<string, ZipRecord> recordList = new Dictionary<string, ZipRecord>();

    private string recordPath = Application.persistentDataPath +"/ziprecord.txt";

    /// <summary>
    /// Returns the MD5 of the bytes as a string of base-16 digits. Zipper passes it to its
    /// callback, but both UnzipFileToPath overloads record a hash taken from elsewhere.
    /// </summary>
    public static string getFileHash(byte[] fileBytes)
    {

        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] result = md5.ComputeHash(fileBytes);
        string md5Str = string.Empty;
        foreach (var item in result)
        {
            md5Str += Convert.ToString(item, 16);
        }
        return md5Str;
    }
    /// <summary>
    /// Creates the one instance lazily and reads the record file before returning it, so recordList
    /// reflects earlier sessions from the first use on.
    /// </summary>
    public static ZipManager Instance
    {
        get
        { 
            if (_instance == null)
            {
                _instance = new ZipManager();
                _instance.ReadRecord();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Deletes only the file. recordList keeps its entries, and the next successful unzip writes
    /// them all back.
    /// </summary>
    public void ClearUnzipRecord()
    {
        if (File.Exists(recordPath))
        {
            File.Delete(recordPath);
        }
    }

    /// <summary>
    /// The Zipper lives on a new GameObject that is destroyed inside the completion callback. On
    /// success, the recorded hash is read by file name from resconfig.xml in the zip's own folder,
    /// so filepath must contain a '/' and that folder must hold a readable config.
    /// </summary>
    public void UnzipFileToPath(string filepath, string targetpath,Action<bool> callback=null)
    {
        GameObject go = new GameObject();
        go.name = "zipper_" + filepath;
        Zipper zip = go.AddComponent<Zipper>();
        zip.StartZip(filepath, targetpath, (success, md5) =>
        {
            UnityEngine.Object.Destroy(go);
            Debug.Log("ZipManager::UnzipFileToPath: 1");
            Debug.Log("UnzipFileToPath--filepath: " + filepath + "  \n targetPath" + targetpath);
            if (success)
            {
                RecordUnzip(filepath, GetMd5(filepath), targetpath);
            }
            Debug.Log("ZipManager::UnzipFileToPath: 2");
            if (callback!=null)
            {
                callback(success);
            }
            Debug.Log("ZipManager::UnzipFileToPath: 3");
        });
    }
    /// <summary>
    /// Same as the overload above, but records the fileMD5 given by the caller instead of reading
    /// resconfig.xml.
    /// </summary>
    public void UnzipFileToPath(string filepath, string targetpath, string fileMD5, Action<bool> callback = null)
    {
        GameObject go= new GameObject();
        go.name = "zipper_" + filepath;
        Zipper zip = go.AddComponent<Zipper>();
        zip.StartZip(filepath, targetpath, (success, md5) =>
        {
           UnityEngine.Object.Destroy(go);
             Debug.Log("ZipManager::UnzipFileToPath: 1");
            if (success)
            {
                RecordUnzip(filepath, fileMD5, targetpath);
            }
            Debug.Log("ZipManager::UnzipFileToPath: 2");
            if (callback != null)
            {
                callback(success);
            }
            Debug.Log("ZipManager::UnzipFileToPath: 3");
        });
    }

    /// <summary>
    /// Copies the records into a list first, so the index-based walk in UnzipfromList does not
    /// depend on recordList, whose entries RecordUnzip replaces as each extraction succeeds.
    /// </summary>
    public void UnzipRecordedFileAutoMatic(Action<bool> callback = null)
    {
        List<ZipRecord> waitingline = new List<ZipRecord>();
        foreach (var item in recordList)
        {
            ZipRecord record = item.Value;

            waitingline.Add(record);
        }
        UnzipfromList(waitingline, (success) =>
        {
            if (callback != null)
            {
                callback(success);
            }
            waitingline.Clear();
        });
    }


    
    /// <summary>
    /// Unzips list[index] and starts the next entry only from its success callback, so extractions
    /// run strictly one at a time. The callback gets true after the last entry, or at once for an
    /// empty list, and false at the first failure, which ends the chain.
    /// </summary>
    private void UnzipfromList(List<ZipRecord> list, Action<bool> callback = null, int index = 0)
    {
        if(index >= list.Count)
        {
            if (callback != null)
            {
                callback(true);
            }
            return;
        }
        ZipRecord recordInfo = list[index];
        UnzipFileToPath(recordInfo.filePath, recordInfo.targetPath, (success) =>
        {
            if (success)
            {
                UnzipfromList(list, callback, index + 1);
            }
            else
            {
                if (callback != null)
                {
                    callback(false);
                }
            }
        });
    }

    /// <summary>
    /// Adds or replaces the entry for fileName, then rewrites the record file so it matches memory.
    /// </summary>
    private  void RecordUnzip(string fileName,string md5,string targetPath)
    {
        if (recordList.ContainsKey(fileName))
        {
            recordList[fileName] = new ZipRecord(fileName, md5, targetPath);
        }
        else
        {
            recordList.Add(fileName, new ZipRecord(fileName, md5, targetPath));
        }
        WriteRecord();
    }

    /// <summary>
    /// Rebuilds the whole file from recordList on every call, one ToRecordString line per record.
    /// </summary>
    private  void WriteRecord()
    {
        string records = string.Empty;
        foreach (var item in recordList)
        {
            ZipRecord recordInfo = item.Value;
            records += recordInfo.ToRecordString();
        }
        if (File.Exists(recordPath))
        {
            File.Delete(recordPath);
        }
        TextWriter writer = new StreamWriter(recordPath,false);

        writer.Write(records);
        writer.Close();
        writer.Dispose();
    }
    /// <summary>
    /// Splits on newlines and then commas. Lines with fewer than three fields are skipped, such as
    /// the empty piece after the final newline.
    /// </summary>
    private void ReadRecord()
    {
        if (File.Exists(recordPath))
        {
            TextReader reader = new StreamReader(recordPath);

            string records = reader.ReadToEnd();
            string[] item = records.Split('\n');
            recordList = new Dictionary<string,ZipRecord>();
            for(int i = 0; i < item.Length; i++)
            {
                string[] infos=item[i].Split(',');
                if (infos.Length > 2)
                {
                    recordList.Add(infos[0],new ZipRecord(infos[0],infos[1],infos[2]));
                }
            }
            reader.Close();
            reader.Dispose();
        }
        else
        {
            recordList = new Dictionary<string, ZipRecord>();
        }
    }

    /// <summary>
    /// Appends resconfig.xml directly, so srcFilePath must end with '/'; for example "res/" gives
    /// "res/resconfig.xml". On a load error the callback gets null, and text that is not valid XML
    /// throws from LoadXml.
    /// </summary>
    public IEnumerator GetResConfigContentByWWW(string srcFilePath, Action<XmlDocument> callback)
    {
        Debug.Log("GetResConfigContentByWWW1 " + srcFilePath);
        string fileurl = srcFilePath + "resconfig.xml";
        Debug.Log("GetResConfigContentByWWW2 : " + fileurl);
        WWW www = new WWW(fileurl);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.LoadXml(www.text);
            callback(xmldoc);
        }
        else
        {
            Debug.LogError(www.error + " " + fileurl);
            callback(null);
        }
        
    }

    /// <summary>
    /// Unlike the WWW variant, this adds the '/' itself and reads the file synchronously.
    /// </summary>
    public XmlDocument GetResConfigContent(string srcFilePath)
    {
        string fileurl = srcFilePath + "/resconfig.xml";
        XmlDocument xmldoc = new XmlDocument();
        XmlReaderSettings settings = new XmlReaderSettings();
        settings.IgnoreComments = true;
        XmlReader reader = XmlReader.Create(fileurl, settings);
        xmldoc.Load(reader);
        reader.Close();
        return xmldoc;
    }

    /// <summary>
    /// Finds the first config child named srcFileName and returns true only if recordList has an
    /// entry for srcFilePath with the same hash. The name is matched against the config, while the
    /// record is looked up by full path. If no child matches, the result is false.
    /// </summary>
    public bool CheckMd5(XmlDocument xml,string srcFilePath,string srcFileName)
    {
        XmlNodeList nodelist = xml.SelectSingleNode("config").ChildNodes;
        foreach (XmlElement xe in nodelist)
        {
            string name = xe.GetAttribute("name");
            string md5 = xe.GetAttribute("hash");
            if (name.Equals(srcFileName))
            {
                if (recordList.ContainsKey(srcFilePath))
                {
                    if (md5.Equals(recordList[srcFilePath].md5))
                    {
                        return true;

                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Splits filepath at its last '/' into a folder and a file name. It then returns the hash of
    /// the first config child with that name in the folder's resconfig.xml, or null when none
    /// matches.
    /// </summary>
    private string GetMd5(string filepath)
    {
        int splitIndex = filepath.LastIndexOf('/');
        string filePath = filepath.Substring(0, splitIndex);
        string fileame = filepath.Substring(splitIndex + 1, filepath.Length - splitIndex - 1);
        string xmlpath = filePath + "/resconfig.xml";
        XmlDocument xdoc = new XmlDocument();
        XmlReaderSettings settings = new XmlReaderSettings();
        settings.IgnoreComments = true;
        XmlReader reader = XmlReader.Create(xmlpath, settings);
        xdoc.Load(reader);
        reader.Close();
        XmlNodeList nodelist = xdoc.SelectSingleNode("config").ChildNodes;
        foreach (XmlElement xe in nodelist)
        {
            string name = xe.GetAttribute("name");
            string md5 = xe.GetAttribute("hash");
            if (name.Equals(fileame))
            {
                return md5;
            }
        }
        return null;
    }

    /// <summary>
    /// Runs to completion on its first MoveNext and calls callback once, with the first matching
    /// hash or null.
    /// </summary>
    public IEnumerator GetMd5(XmlDocument xml, string srcFileName, Action<string> callback)
    {
        XmlNodeList nodelist = xml.SelectSingleNode("config").ChildNodes;
        foreach (XmlElement xe in nodelist)
        {
            string name = xe.GetAttribute("name");
            string md5 = xe.GetAttribute("hash");
            if (name.Equals(srcFileName))
            {
                callback(md5);
                yield break;
                
            }
        }
        callback(null);
    }

}

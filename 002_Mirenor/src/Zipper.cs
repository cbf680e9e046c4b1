/*
 * Copies a zip from a path or URL into a target folder through WWW, extracts every entry next to
 * it, deletes the copied zip and reports success with the MD5 of the downloaded bytes. StartZip
 * runs this as a coroutine on the component, so the GameObject has to stay alive until the
 * callback fires. Entries whose resolved path falls outside the target folder are skipped.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

public class Zipper : MonoBehaviour
{
    public void StartZip(string filePath,string targetpath, System.Action<bool,string> callBack)
    {
        StartCoroutine(UnzipModule(filePath, targetpath, callBack));
    }

    public IEnumerator UnzipModule(string sourcefile,string targetPath, System.Action<bool,string> callBack)
    {
        // The file name is everything after the last '/'. For data/pack.zip and target /p/res, the
        // zip is written to /p/res/pack.zip and extracted into /p/res.
        int lastindex = sourcefile.LastIndexOf('/');
        string fileName = sourcefile.Substring(lastindex + 1, sourcefile.Length - lastindex - 1);
        WWW www = new WWW(sourcefile);
        yield return www;
        // A load error reports false with an empty hash and stops before touching the target
        // folder.
        if (www.error != null)
        {
            Debug.Log("loading is faile");
            if(callBack!=null)
            {
                callBack(false,string.Empty);
            }
            yield break;
        }
        if(www.isDone)
        {
            Debug.Log("www is success");
            //检查目标目录并且创建
            if (!Directory.Exists(targetPath))
            {
                Directory.CreateDirectory(targetPath);
            }
            //移动目标文件
            if (File.Exists(targetPath + "/" + fileName))
            {

                // An earlier copy with the same name is removed before the new bytes are written.
                File.Delete(targetPath + "/" + fileName);
            }
            File.WriteAllBytes(targetPath+"/"+fileName, www.bytes);//保存zip文件
            // Extraction finishes before the zip is deleted and before the callback runs.
            yield return StartCoroutine(UnzipWithPath(targetPath + "/" + fileName));
            //解压zip文件
            if(File.Exists(targetPath+"/"+fileName))
            {
                File.Delete(targetPath + "/" + fileName);

            }
            Debug.Log("Zipper UnzipModule");
            if (callBack!=null)
            {
                callBack(true, ZipManager.getFileHash(www.bytes));
            }
        }
    }

    /// <summary>
    /// All entries are extracted synchronously in one pass; the single wait at the end only delays
    /// completion to the end of the frame. Files land in the folder that holds the zip.
    /// </summary>
    IEnumerator UnzipWithPath(string path)
    {
        Debug.Log("path is:" + path);
        string dirPath = path.Substring(0, path.LastIndexOf('/'));
        Debug.Log("dirpath is:" + dirPath);
        ZipEntry zip = null;
        ZipInputStream zipInStream = null;
        zipInStream = new ZipInputStream(File.OpenRead(path));
        int doneCount = 0;
        while ((zip = zipInStream.GetNextEntry()) != null)
        {
            UnzipFile(zip, zipInStream, dirPath);
            doneCount++;
        }
        try
        {
            zipInStream.Close();
        }
        catch (System.Exception e)
        {
            Debug.Log("UnZip Error");
            throw e;
        }
        yield return new WaitForEndOfFrame();
        Debug.Log("解压完成：" + path);
    }
    /// <summary>
    /// 解压内容
    /// </summary>
    static void UnzipFile(ZipEntry zip, ZipInputStream zipInStream, string dirPath)
    {
        try
        {
            // Directory entries end in '/', which ZipIsDirectory checks on the combined path. File
            // entries get their parent folder created first, since an archive need not list that
            // folder.
            if (!string.IsNullOrEmpty(zip.Name))
            {
                string unzipfile = dirPath;
                unzipfile += "/" + zip.Name;
                // An entry such as ../x resolves outside dirPath and is skipped.
                if (!IsInsideDirectory(dirPath, unzipfile))
                {
                    Debug.Log("Skip zip entry outside target path " + zip.Name);
                    return;
                }
                if (ZipIsDirectory(unzipfile))
                {
                    Debug.Log("Create  file paht " + unzipfile);
                    if (!Directory.Exists(unzipfile))
                    {
                        Directory.CreateDirectory(unzipfile);
                    }
                }
                else
                {
                    FileStream file = null;
                    if (File.Exists(unzipfile))
                    {
                        File.Delete(unzipfile);
                    }
                    if (!Directory.Exists(unzipfile.Substring(0, unzipfile.LastIndexOf('/'))))
                    {
                        Directory.CreateDirectory(unzipfile.Substring(0, unzipfile.LastIndexOf('/')));
                    }
                    file = File.Create(unzipfile);
                    // Data is copied in 2048-byte chunks until Read returns 0 at the end of the
                    // current entry.
                    int size = 2048;
                    byte[] data = new byte[size];
                    while (true)
                    {
                        size = zipInStream.Read(data, 0, data.Length);
                        if (size > 0)
                        {
                            file.Write(data, 0, size);
                        }
                        else
                        {
                            break;
                        }
                    }
                    file.Close();
                }
            }
            
        }
        catch (System.Exception)
        {
            throw new System.Exception();
        }
    }
    /// <summary>
    /// Both paths are made absolute and the base gets a trailing separator, so /p/res2/x is not
    /// taken as inside /p/res even though the strings share a prefix.
    /// </summary>
    static bool IsInsideDirectory(string dirPath, string path)
    {
        string basePath = Path.GetFullPath(dirPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string fullPath = Path.GetFullPath(path);
        return fullPath.StartsWith(basePath, System.StringComparison.Ordinal);
    }
    static bool ZipIsDirectory(string path)
    {
        if (path[path.Length - 1] == '/')
        {
            return true;
        }

        return false;
    }

}

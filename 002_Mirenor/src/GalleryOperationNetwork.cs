/*
 * Uploads a gallery image and registers it with the game server, and runs other gallery operations
 * against that server. GalleryUpLoadCard first asks the file-info service whether an image with
 * the given SHA-1 already exists. If it does, only the stored name is registered. Otherwise
 * GalleryOperation fetches an upload token if none is cached, ExeGalleryOperation has UploadImage
 * read and upload the local file, and SendGameServer registers the name the upload returns.
 * Results come back through callbacks from coroutines or HTTP response handlers on this component,
 * and the upload token is shared state kept on NetWorkData.
 */
using RalviTor.Core;
using Mirenor.TalnoDex.Http;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using RalviTor.AssetBundles;
using System.IO;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex;

public class GalleryOperationNetwork : SingletonComponent<GalleryOperationNetwork>
{
    /// <summary>
    /// Outcome of the SHA-1 lookup; INFO_ANALYSIS_ERROR covers both server error codes other than
    /// the not-found one and a null parse result.
    /// </summary>
    public enum eDataResult
    {
        NOT_EXIST = -1,
        INFO_ANALYSIS_ERROR = 0,
        EXIST = 1,
    }

    /// <summary>
    /// The callback gets success, the server's data JSON (or error text, empty or null on failure),
    /// and a name: the stored hash.ext name when the file already existed, the local fileName after
    /// a fresh upload, or the raw lookup response on a lookup error. The default case makes no
    /// callback.
    /// </summary>
    public void GalleryUpLoadCard(int roleID, string fileName, string sha1, int thumbs_up, System.Action<bool, string,string> callback)
    {
        StartCoroutine(DetectionFileSha1(sha1, delegate(eDataResult result, string infos)
        {
            switch (result)
            {
                case eDataResult.EXIST:
                    Debug.Log("文件已经存在 点赞数 = " + thumbs_up);
                    Debug.Log("imageName = " + infos);
                    // The image is already stored, so there is no upload; the add is sent with
                    // imageID -1 and the server-side name from the lookup.
                    SendGameServer("add", -1, infos, roleID, thumbs_up, delegate (bool isSuccess, string data)
                    {
                        if (callback != null)
                        {
                            callback(isSuccess, data, infos);
                        }
                    });
                    break;
                case eDataResult.INFO_ANALYSIS_ERROR:
                    Debug.Log("网络错误－－－－－－－－－－－－");
                    FairyGUIUtils.ShowToast(LocalLanguage.NET_WORK_ERROR);
                    if (callback != null)
                    {
                        callback(false, string.Empty,infos);
                    }
                    break;
                case eDataResult.NOT_EXIST:
                    Debug.Log("不存在，直接上传");
                    // Goes through the token check and upload; the callback reports the local
                    // fileName rather than the name the upload service returned.
                    GalleryOperation("add", -1, roleID, fileName, sha1, thumbs_up, delegate (bool isSuccess, string data)
                     {
                         if (callback != null)
                         {
                             callback(isSuccess, data, fileName);
                         }
                     });
                    break;
                default:
                    break;
            }
        }));
    }

    /// <summary>
    /// Runs the same SHA-1 lookup and hands its result straight to the caller.
    /// </summary>
    public void DetectionFile(string sha1, System.Action<eDataResult, string> callback)
    {
        StartCoroutine(DetectionFileSha1(sha1, callback));
    }

    /// <summary>
    /// Runs an operation on an existing image with roleID -1, no file name or hash and zero
    /// thumbs-up. The upload token is still fetched first if none is cached, and any operation
    /// other than "add" goes straight to SendGameServer.
    /// </summary>
    public void GalleryOtherOperation(string operation, int imageID, System.Action<bool, string> callback)
    {
        GalleryOperation(operation, imageID, -1, null, null, 0, callback);
    }

    /// <summary>
    /// Queries the file-info service for the hash and classifies the reply. Error detection is a
    /// substring test on the whole JSON text, so a reply containing "error" anywhere takes the
    /// error path and is expected to carry error_code. Any other parsed reply is read as success
    /// and needs hash and ext fields, which form the stored name, e.g. hash "ab12" and ext "png"
    /// give "ab12.png".
    /// </summary>
    IEnumerator DetectionFileSha1(string sha1, System.Action<eDataResult, string> callback)
    {
        HttpDataUpLoader webclient = new HttpDataUpLoader(Singleton<NetWorkAddress>.Instance.GetFileInfoURL(), Singleton<NetWorkDataForm>.Instance.GetFileInfoForm(sha1));
        yield return webclient;
        string infos = webclient.Result.ToJson();
        JsonData responseResultJson = JsonMapper.ToObject(infos);
        if (responseResultJson != null)
        {
            if (infos.Contains("error"))
            {
                int errorCode = (int)responseResultJson["error_code"];
                // Only this code is treated as file-not-found, which lets the caller go on to
                // upload; every other code is reported as an error.
                if (errorCode == 60006/*文件不存在*/)
                {
                    if (callback != null)
                    {
                        callback(eDataResult.NOT_EXIST, infos);
                    }
                }
                else
                {
                    if (callback != null)
                    {
                        callback(eDataResult.INFO_ANALYSIS_ERROR, infos);
                    }
                }
            }
            else
            {
                Debug.Log("ext = "+ responseResultJson["ext"].ToString());
                Debug.Log("hash = " + responseResultJson["hash"].ToString());
                string fileName = responseResultJson["hash"].ToString() + "." + responseResultJson["ext"].ToString();
                Debug.Log ("fileName = " + fileName);
                if (callback != null)
                {
                    callback(eDataResult.EXIST, fileName);
                }
            }
        }
        else
        {
            if (callback != null)
            {
                callback(eDataResult.INFO_ANALYSIS_ERROR, infos);
            }
        }
    }

    /// <summary>
    /// Makes sure an upload token is cached before ExeGalleryOperation runs. Only a null token
    /// triggers a fetch, so an empty string counts as present; if the fetch fails the callback gets
    /// (false, null) and nothing is sent.
    /// </summary>
    void GalleryOperation(string operation, int imageID, int roleID, string fileName, string sha1, int thumbs_up, System.Action<bool, string> callback)
    {
        //添加前先获取UploadFileToken
        if (Singleton<NetWorkData>.Instance.UploadFileToken == null)
        {
            GetUploadFileToken(delegate (bool value)
            {
                if (value)
                {
                    ExeGalleryOperation(operation, imageID, roleID, fileName, sha1, thumbs_up, callback);
                }
                else
                {
                    if (callback != null)
                    {
                        callback(false, null);
                    }
                }
            });
        }
        else
        {
            ExeGalleryOperation(operation, imageID, roleID, fileName, sha1, thumbs_up, callback);
        }
    }

    /// <summary>
    /// Requests a new upload token with user info arguments attached and caches data.uploadToken on
    /// NetWorkData. The callback gets true only when the response verifies and both the data and
    /// uploadToken fields are present.
    /// </summary>
    void GetUploadFileToken(System.Action<bool> callback)
    {
        HttpRequest request = new HttpRequest(Singleton<NetWorkAddress>.Instance.GetUploadFileTokenURL(), new HttpResponse(this, delegate(HttpResponse response)
        {
            JsonData resultJson;
            string error = response.ResultVerify(out resultJson);
            if (string.IsNullOrEmpty(error))
            {
                JsonData dataField = resultJson["data"];
                if (dataField != null)
                {
                    JsonData tokenBool = dataField["uploadToken"];
                    if(tokenBool != null)
                    {
                        Singleton<NetWorkData>.Instance.UploadFileToken = tokenBool.ToString();
                        Debug.Log("UploadFileToken updated");
                        if (callback != null)
                        {
                            callback(true);
                        }
                    }
                    else
                    {
                        Debug.LogError("----token -- error !");
                        if (callback != null)
                        {
                            callback(false);
                        }
                    }
                }
                else
                {
                    Debug.Log("data字段不存在");
                    if (callback != null)
                    {
                        callback(false);
                    }
                }
            }
            else
            {
                Debug.Log("error = " + error);
                if (callback != null)
                {
                    callback(false);
                }
            }
        }, HttpDataType.Text), HttpPriority.Normal);

        request.AddUserInfoArguments();
        request.SendRequest();
    }

    /// <summary>
    /// For "add" the local image is uploaded first, and the name returned by the upload service is
    /// what gets registered; a failed upload ends with (false, null). Any other operation is sent
    /// directly with the given fileName.
    /// </summary>
    void ExeGalleryOperation(string operation, int imageID, int roleID, string fileName, string sha1, int thumbs_up, System.Action<bool, string> callback)
    {
        if (operation == "add") //图片操作会先去上传图片
        {
            Debug.Log("上传图片 点赞数 = " + thumbs_up);
            StartCoroutine(UploadImage(fileName, sha1, delegate (bool value, string imageName)
            {
                if (value)
                {
                    SendGameServer(operation, imageID, imageName, roleID, thumbs_up, delegate (bool isSuccess, string info) {
                        if (callback != null)
                        {
                            callback(isSuccess, info);
                        }
                    });
                }
                else
                {
                    if (callback != null)
                    {
                        callback(false, null);
                    }
                }
            }));
        }
        else
        {
            SendGameServer(operation, imageID, fileName, roleID, thumbs_up, delegate (bool isSuccess, string info) {
                if (callback != null)
                {
                    callback(isSuccess, info);
                }
            });
        }
    }

    /// <summary>
    /// Reads the whole image from the personal gallery folder into a byte array, pauses half a
    /// second, then posts the bytes with name and hash to the upload service. Success needs a reply
    /// text without "error" that parses, and yields hash plus "." plus ext; any other outcome
    /// reports (false, null).
    /// </summary>
    IEnumerator UploadImage(string fileName, string sha1, System.Action<bool, string> callback)
    {
        string filePath = ResPathsDefine.PersonalGalleryImageFilePath + fileName;
        Debug.Log("fileAllPath = " + filePath);
        FileStream fs = File.OpenRead(filePath);
        yield return fs;
        int filelength = 0;
        filelength = (int)fs.Length; //获得文件长度 
        byte[] image = new byte[filelength]; //创建一个字节数组 
        //从流里面读取图片，放到字节数组image里面去 
        fs.Read(image, 0, filelength);
        fs.Close();  //关掉文件流 

        yield return new WaitForSeconds(0.5f);
        HttpDataUpLoader webclient = new HttpDataUpLoader(Singleton<NetWorkAddress>.Instance.GetUploadFileURL(), Singleton<NetWorkDataForm>.Instance.GetUploadFileForm(image, fileName, sha1));
        yield return webclient;
        string infos = webclient.Result.ToJson();
        if (!infos.Contains("error"))
        {
            JsonData responseResultJson = JsonMapper.ToObject(infos);
            if (responseResultJson != null)
            {
                string name = responseResultJson["hash"].ToString() + "." + responseResultJson["ext"].ToString();
                Debug.Log("url = " + name);
                if (callback != null)
                {
                    callback(true, name);
                }
            }
            else
            {
                if (callback != null)
                {
                    callback(false, null);
                }
            }
        }
        else
        {
            if (callback != null)
            {
                callback(false, null);
            }
        }
    }

    /// <summary>
    /// Posts the operation form to the gallery server. A verified response with a data field gives
    /// true and that field as JSON text, a verified response without data gives (false, null), and
    /// a failed verification gives false with the error text.
    /// </summary>
    void SendGameServer(string operation, int imageID, string fileName, int role_id, int thumbs_up, System.Action<bool, string> callback)
    {
        HttpRequest request = new HttpRequest(Singleton<NetWorkAddress>.Instance.GetGalleryOperationURL(), 
            new HttpResponse(this, delegate(HttpResponse response)
            {
                JsonData resultJson;
                string error = response.ResultVerify(out resultJson);
                if (string.IsNullOrEmpty(error))
                {
                    JsonData dataField = resultJson["data"];
                    if (dataField != null)
                    {
                        Debug.Log("data = " + dataField.ToJson());
                        if (callback != null)
                        {
                            callback(true, dataField.ToJson());
                        }
                    }
                    else
                    {
                        Debug.Log("data字段不存在");
                        if (callback != null)
                        {
                            callback(false, null);
                        }
                    }
                }
                else
                {
                    Debug.Log("error = " + error);
                    if (callback != null)
                    {
                        callback(false, error);
                    }
                }
            }, HttpDataType.Text), HttpPriority.Normal);

        // Callers fill unused form values with -1, null or 0.
        request.AddForm(Singleton<NetWorkDataForm>.Instance.GetGalleryOperationData(operation, imageID, fileName, role_id, thumbs_up));

        request.SendRequest();
    }
}

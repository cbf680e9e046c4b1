/*
 * Builds the request bodies for the app's HTTP calls. Most forms start from GetBaseParameter,
 * which adds the user's uid and token, the app id, the device id and a book id, then add
 * call-specific fields. File upload forms use HttpDataForm with a separate upload app id and the
 * token cached in NetWorkData.
 */
using Mirenor.TalnoDex.Http;
using Mirenor.Passport;
using UnityEngine;
using RalviTor.Core;
using Mirenor.TalnoDex;

public class NetWorkDataForm : Singleton<NetWorkDataForm>
{

    /// <summary>
    /// 上传
    /// </summary>
    public const string GaleryOperation_UPLOAD = "add";

    /// <summary>
    /// 删除
    /// </summary>
    public const string GaleryOperation_DELETE = "delete";

    /// <summary>
    /// 点赞
    /// </summary>
    public const string GaleryOperation_THUMBS_UP = "thumbs_up";
    /// <summary>
    /// 举报
    /// </summary>
    public const string GaleryOperation_REPORT = "report";

    private const string AppId = "YOUR_APP_ID";
    private const string UploadAppId = "YOUR_UPLOAD_APP_ID";


    /// <summary>
    /// The add operation sends src, role_id and thumbs_up. Every other operation sends only id, so
    /// the remaining arguments are ignored.
    /// </summary>
    public WWWForm GetGalleryOperationData(string operation, int id, string src,int role_id,int thumbs_up)
    {
        var wwwform = GetBaseParameter();

        wwwform.AddField("operation", operation);
        if (operation == GaleryOperation_UPLOAD)
        {
            wwwform.AddField("src", src);
            wwwform.AddField("role_id", role_id);
            wwwform.AddField(GaleryOperation_THUMBS_UP, thumbs_up);
        }
        else
            wwwform.AddField("id", id);

        return wwwform;
    }

    public WWWForm GetGalleryListData(int offset, string sort, string sort_type , int page_size , int role_id)
    {
        var wwwform = GetBaseParameter();
        wwwform.AddField("offset", offset);
        wwwform.AddField("sort", sort);
        wwwform.AddField("sort_type", sort_type);
        wwwform.AddField("page_size", page_size);
        wwwform.AddField("role_id", role_id);
        return wwwform;
    }

    public WWWForm GetCardInfo(int gallery_id)
    {
        var wwwform = GetBaseParameter();
        wwwform.AddField("gallery_id", gallery_id);
        return wwwform;
    }

    public WWWForm GetBaseParameter(int bookId =-1)
    {
        WWWForm form = new WWWForm();
        form.AddField("uid", PassportDataMgr.Instance.Data.UId);
        form.AddField("token", PassportDataMgr.Instance.Data.Token);
        form.AddField("appid", AppId);
        form.AddField("device_id",PassportUtils.GetDeviceId());
        // The default of -1 means the current book: GetBaseParameter() sends BookManager's
        // CurBookID, while GetBaseParameter(7) sends 7.
        form.AddField("book_id", bookId != -1 ? bookId : BookManager.Instance.CurBookID);
        return form;
    }

    public WWWForm GetBookAssetUrlForm(int bookId)
    {
        var wwwform = GetBaseParameter(bookId);
        wwwform.AddField("version", PTUniInterface.GetAppVersion());
        // Any platform other than the iPhone player, including the editor, reports android.
        var channel = (Application.platform == RuntimePlatform.IPhonePlayer) ? "ios" : "android";
        wwwform.AddField("channel", channel);
        return wwwform;
    }





    //上传第三方数据  是二进制
    public HttpDataForm GetUploadFileForm(byte[] file, string filename,string sha1)
    {
        Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@filename = " + filename);
        // NetWorkData.UploadFileToken must be filled beforehand. The file part is labelled
        // image/png whatever its name, and the text fields are labelled application/octet-stream.
        HttpDataForm form = new HttpDataForm();
        form.AddField("appid", UploadAppId, "application/octet-stream");
        form.AddField("uploadToken",NetWorkData.Instance.UploadFileToken, "application/octet-stream");
        form.AddBinaryData("file", file, filename, "image/png");
        form.AddField("filename", filename, "application/octet-stream" );
        form.AddField("sha1", sha1, "application/octet-stream" );
        return form;
    }

    //上传第三方数据
    public HttpDataForm GetFileInfoForm(string sha1)
    {
        HttpDataForm form = new HttpDataForm();
        form.AddField("sha1", sha1, "application/octet-stream" );
        return form;
    }

    //获取书列表
    public WWWForm GetBookListForm(bool self)
    {
        // Unlike the other forms, this one carries no user or book fields, only self as "1" or
        // "0".
        WWWForm form = new WWWForm();
        form.AddField("self", self?"1":"0");
        return form;
    }
}

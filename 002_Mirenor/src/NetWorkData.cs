/*
 * Holds the upload token that NetWorkDataForm places in file upload forms.
 */
#region

using RalviTor.Core;

#endregion

/// <summary>
/// 表示层用到的网络数据
/// </summary>
public class NetWorkData : Singleton<NetWorkData>
{

    public string UploadFileToken { get; set; }
}

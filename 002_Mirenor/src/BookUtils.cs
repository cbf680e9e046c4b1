/// <summary>
/// 书籍脚本工具集，提供通用方法
/// </summary>
public class BookUtils
{

    /// <summary>
    /// 书籍素材以书名命名,如果不是加载本地素材就使用路径，例：books/8000000001/basic 
    /// 如果是读取本地的就直接使用素材名 BP00
    /// </summary>
    /// <param name="bookBundleName"></param>
    /// <param name="assetbundleName"></param>
    /// <returns></returns>
    public static string GetBundleName(string bookBundleName, string assetbundleName)
    {
        // With local assets the bare bundle name is returned unchanged; otherwise it is nested
        // under the book folder, so book "A1" and bundle "P00" give "books/A1/P00".
        if (GlobalData.LoadLocalAssets)
        {
            return assetbundleName;
        }
        else
        {
            return string.Format("books/{0}/{1}", bookBundleName, assetbundleName);
        }
    }
    /// <summary>
    /// 是否是使用editor测试阶段
    /// </summary>
    public static bool UNITY_EDITOR
    {
        // These flags only forward to GlobalData, so their values come from however GlobalData is
        // set and not from compile symbols evaluated in this class.
        get { return GlobalData.UNITY_EDITOR; }
    }
    /// <summary>
    /// 是否是使用editor测试阶段
    /// </summary>
    public static bool DEBUG
    {
        get { return GlobalData.DEBUG; }
    }
    public static bool UNITY_IOS
    {
        get { return GlobalData.UNITY_IOS; }
    }
    public static bool UNITY_ANDROID
    {
        get { return GlobalData.UNITY_ANDROID; }
    }

    public static bool VERSION_EN {
        get {
            return GlobalData.VERSION_EN;
        }
        
    }
}

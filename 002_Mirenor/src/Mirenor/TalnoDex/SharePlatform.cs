namespace Mirenor.TalnoDex
{
    /// <summary>
    /// Values are implicit, from QQ 0 to SinaWeibo 4, so inserting a member shifts the numbers of
    /// those after it.
    /// </summary>
    public enum SharePlatform
    {
        QQ,                 //qq分享
        QZone,              //qq空间分享
        Wechat,             //微信分享
        WeChat_Moment,     //微信朋友圈分享
        SinaWeibo           //新浪微博分享
    }
}

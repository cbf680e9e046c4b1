namespace Mirenor.TalnoDex
{
    /// <summary>
    /// None is 0, so a field that was never set reads as not downloaded.
    /// </summary>
    public enum MusicStatus
    {
        None, //还未下载
        Play, //正在播放
        Download //正在下载
    }
}

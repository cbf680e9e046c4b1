namespace Mirenor.TalnoDex
{
    /// <summary>
    /// Book download events; BookDownloader dispatches these numbers with itself as payload.
    /// </summary>
    public enum DownloadEvent
    {
        DOWNLOAD_PROGRESS = 7001,
        DOWNLOAD_FINISH = 7002,
        DOWNLOAD_FAILED = 7003,
    }
}

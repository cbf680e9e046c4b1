/*
 * Download states as integer constants: none zero, downloading one, complete two.
 */
namespace Mirenor.TalnoDex.IAP.Content
{
    public static class FileDownloadStatus
    {
        public const int None = 0;     //未下载
        public const int Downloading = 1;   //下载中
        public const int Complete = 2;  //下载完成
    }
}

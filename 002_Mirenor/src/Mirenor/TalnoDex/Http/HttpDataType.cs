namespace Mirenor.TalnoDex.Http
{
    /// <summary>
    /// How a response wants its body: Text through WWW, Bytes through the file downloader.
    /// </summary>
    public enum HttpDataType
    {
        Text,
        Bytes,
    }
}

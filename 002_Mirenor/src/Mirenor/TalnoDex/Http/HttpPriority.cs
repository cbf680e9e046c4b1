namespace Mirenor.TalnoDex.Http
{
    /// <summary>
    /// Queue a request waits in; HttpManager sends High first, then Normal, then Low.
    /// </summary>
    public enum HttpPriority
    {
        Low,
        Normal,
        High,
    }
}

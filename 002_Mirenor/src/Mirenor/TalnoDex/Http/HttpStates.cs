namespace Mirenor.TalnoDex.Http
{
    /// <summary>
    /// Life of a response: Initial until its data is set, Processed until the manager completes
    /// it, then Closed.
    /// </summary>
    public enum HttpStates
    {
        Initial,
        Processed,
        Closed,
    }
}

namespace Mirenor.TalnoDex
{
    /// <summary>
    /// Key type of the event bus; its values are the MsgProtocal numbers, cast by the callers.
    /// </summary>
    public enum EventKey
    {
    }
}

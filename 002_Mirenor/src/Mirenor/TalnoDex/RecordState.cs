namespace Mirenor.TalnoDex
{
    /// <summary>
    /// Sent with GlobalEventID.RECORD_STATE_UPDATE while a capture runs.
    /// </summary>
    public enum RecordState
    {
        StartCapture,
        EndCapture,
    }
}

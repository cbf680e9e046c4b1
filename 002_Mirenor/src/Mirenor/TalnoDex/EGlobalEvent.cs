namespace Mirenor.TalnoDex
{
    public enum EGlobalEvent
    {
        TrackableFound = 5010,                  // = GlobalEvent.EventId.FOUND_TARGET_MODEL
        TrackableLost = 5011,                   // = GlobalEvent.EventId.LOST_TARGET_MODEL
        EVENT_QR_CODE_SCAN_RESULT = 700001,     // QRCodeScanner listens to it
        EVENT_QR_CODE_RESUME_SCANNER = 700003,  // QRCodeScanner dispatches it
    }
}

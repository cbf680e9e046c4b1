namespace Mirenor.TalnoDex.Http
{
    /// <summary>
    /// Values of the bookstore api's http_code field.
    /// </summary>
    public enum ErrorCode
    {
        RequestOk = 200,                // NetWorkOperation.CODE_RIGHT
        HtttpTimeOut = 408,             // written by the client itself when a request times out
        LogInExpired = 999,             // NetWorkOperation.CODE_NOT_LOG_IN: token no longer valid
        ArgumentsInvalid = 10001,       // a required argument is missing or wrong
        OperatorDataNotFound = 10002,   // the resource does not exist
        OperatorOutOfRange = 10003,     // not enough of the resource
        OperatorInvalid = 40001,        // the operation is not what the server expects
        OperatorPermissionDeny = 40002, // no permission
        OperatorRepeat = 40003,         // repeated operation
        ResultInvalid = 50001,          // the operation failed
        VerifyFailed = 50002,           // receipt verification failed
        PayFailed = 90001,              // payment failed
        CreateProductFailed = 90002,    // the order could not be created
    }
}

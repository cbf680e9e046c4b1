/// <summary>
/// Which backend set the address builders use. Dev is the spelling NetWorkAddress writes for the
/// same development environment that PassportUri and IAPNetWorkUri call DEV.
/// </summary>
public enum ServerEnvionment
{
    PRODUCT,
    Test,
    DEV,
    Dev = DEV,
}

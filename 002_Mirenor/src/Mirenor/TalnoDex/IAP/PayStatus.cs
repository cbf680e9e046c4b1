/*
 * Serializable payment outcomes numbered from one; no member has value zero.
 */
using System;

namespace Mirenor.TalnoDex.IAP
{
    [Serializable]
    public enum PayStatus
    {
        WaitingPay = 1,
        PaySuccess = 2,
        VerifyFailed = 3,       //校验失败
        
    }
}

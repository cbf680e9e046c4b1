/*
 * Serializable payment channels with fixed codes; None is zero, the default.
 */
using System;

namespace Mirenor.TalnoDex.IAP
{
    [Serializable]
    public enum PayChannel
    {
        None = 0,
        Appstore = 1,   //苹果支付
        Wechat = 2,     //微信支付
        AliPay = 3,    //支付宝支付
        MirenorPay = 4,
    }
}

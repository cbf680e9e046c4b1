namespace Mirenor.Passport
{
    /// <summary>
    /// Explicit values 0 to 4 keep each code's number fixed if the members are reordered.
    /// </summary>
    public enum PhoneVerficationCodeType
    {
        REGISTER = 0,   //注册
        FORGET = 1, //忘记密码
        CHANGE_PHONE = 2, //变更手机号
        CHECK_OLDPHONE=3, //原手机号验证
        LOGIN=4, //登录
    }
}

namespace Mirenor.Passport
{
    /// <summary>
    /// Values are implicit, from VERFICATION_CODE 0 to CHANGE_PWD 6, so inserting a member
    /// renumbers the ones after it.
    /// </summary>
    public enum MsgResponseId
    {
        VERFICATION_CODE,   //验证码
        REGISTER, //注册
        LOGIN, //登录
        LOGIN_VERIFY_CODE, //wx登录
        VIRTUAL_ACCOUNT, //设备ID注册
        MODIFY_PWD,   //修改密码
        CHANGE_PWD    //变更密码接口
    }
}

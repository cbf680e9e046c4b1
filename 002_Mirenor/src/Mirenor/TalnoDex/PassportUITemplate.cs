namespace Mirenor.TalnoDex
{
    /// <summary>
    /// UI模板
    /// 一个UI模板，内容为A->具体控制B的N个元素，当模板中的元素确定，即无需加载，可以直接访问
    /// </summary>
    public enum PassportUITemplate : uint
    {
        /// <summary>
        /// None is 0 and the default of an unset field. The backing type is uint, so values are
        /// never negative.
        /// </summary>
        None = 0,   //模板无
        LoginPanel = 1,   //登录
        RegisterPanel = 2,   //注册
        ModifyPasswordPanel = 3,   //修改密码
        ChangePasswordPanel = 4,   //修改密码(有话口令没有原密码)
    }
}

/*
 * AR tracking modes numbered from one: normal, extended, or gyroscope-assisted.
 */
namespace Mirenor.TalnoDex.Hssd
{
    public enum ARTrackTypeSD
    {
        Normal = 1,     //正常识别方式
        Extend,        //单图延长识别时间(加载资源时，创建扩展定位组件)
        Gyro,   //单图解决方案&陀螺仪的使用(加载资源时，创建陀螺仪组件)
    }
}

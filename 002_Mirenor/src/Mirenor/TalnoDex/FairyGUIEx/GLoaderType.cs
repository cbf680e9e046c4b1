namespace Mirenor.TalnoDex.FairyGUIEx
{
    /// <summary>
    /// Fairygui is 0, so an unset loader type defaults to the built-in loader.
    /// </summary>
    public enum GLoaderType
    {
        Fairygui,       //fairygui内置加载
        Resources,      //随包资源
        ABSync,         //ab包同步加载
        ABAsync,        //ab包异步加载
        WWWLoadClientImage,     //用WWW类，从客户端读资源
        AlbumIcon,         //读取相册icon
        LocalBytes, //从内存字节数组直接加载,世界书房特化
    }
}

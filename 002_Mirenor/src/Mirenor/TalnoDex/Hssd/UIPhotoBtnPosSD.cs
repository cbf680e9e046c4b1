namespace Mirenor.TalnoDex.Hssd
{
    /// <summary>
    /// 拍照按扭的相对位置
    /// </summary>
    public enum UIPhotoBtnPosSD
    {
        /// <summary>
        /// Right follows Down, so it is 2, and 0 matches neither position.
        /// </summary>
        Down = 1,   //照片框下方
        Right       //照片框右方
    };
}

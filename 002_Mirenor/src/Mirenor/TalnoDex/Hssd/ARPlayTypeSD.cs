namespace Mirenor.TalnoDex.Hssd
{
    //AR绘本动画类型
    //ps: 统一定义，导表使用
    public enum ARPlayTypeSD
    {
        /// <summary>
        /// Numbering starts at 1, so Tintage is 2 and Movie is 3. The default, 0, matches no
        /// member.
        /// </summary>
        Story = 1,
        Tintage,
        Movie,
    }
}

namespace Mirenor.TalnoDex.Hssd
{
    /// <summary>
    /// 语言类型，导表使用
    /// </summary>
    public enum LanguageTypeSD
    { 
        /// <summary>
        /// EN is 0 and CN is 1, the reverse of Language, where Chinese is 0.
        /// </summary>
        EN = 0,     //英语
        CN,     //汉语
    }
}

using FairyGUI.Utils;

namespace Mirenor.TalnoDex.FairyGUIEx
{
    /// <summary>
    /// UBB parser that fills the "[cache]" tag with a size text given at construction.
    /// </summary>
    public class CacheUBBParser : UBBParser
    {
        readonly string _cache;

        public CacheUBBParser(string cache)
        {
            _cache = cache;
            handlers["cache"] = OnCacheTag;
        }

        string OnCacheTag(string tagName, bool end, string attr)
        {
            return end ? string.Empty : _cache;
        }
    }
}

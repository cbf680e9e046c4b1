// Stand-in for FairyGUI (Unity UI library): FairyGUI.Utils.UBBParser. Tags that have a handler
// ("[name=attr]" and "[/name]") are replaced by what the handler returns; other text and tags
// are kept as they are (nothing is rendered).
using System.Collections.Generic;
using System.Text;

namespace FairyGUI.Utils
{
    public class UBBParser
    {
        public delegate string TagHandler(string tagName, bool end, string attr);

        protected Dictionary<string, TagHandler> handlers = new Dictionary<string, TagHandler>();

        /// <summary>
        /// No handlers are registered here, so until a subclass adds some Parse returns the text
        /// unchanged; FairyGUI's constructor registers handlers for common tags such as color and
        /// url.
        /// </summary>
        public UBBParser() { }

        public string Parse(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            StringBuilder sb = new StringBuilder();
            int pos = 0;
            while (pos < text.Length)
            {
                int open = text.IndexOf('[', pos);
                int close = open < 0 ? -1 : text.IndexOf(']', open + 1);
                if (open < 0 || close < 0)
                {
                    sb.Append(text, pos, text.Length - pos);
                    break;
                }
                sb.Append(text, pos, open - pos);
                string tag = text.Substring(open + 1, close - open - 1);
                bool end = tag.StartsWith("/");
                if (end)
                    tag = tag.Substring(1);
                string attr = null;
                int eq = tag.IndexOf('=');
                if (eq >= 0)
                {
                    attr = tag.Substring(eq + 1);
                    tag = tag.Substring(0, eq);
                }
                TagHandler handler;
                if (handlers.TryGetValue(tag, out handler))
                    sb.Append(handler(tag, end, attr) ?? string.Empty);
                else
                    sb.Append(text, open, close - open + 1);
                pos = close + 1;
            }
            return sb.ToString();
        }
    }
}

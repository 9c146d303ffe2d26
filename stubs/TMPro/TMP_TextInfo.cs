// Stand-in for TextMesh Pro (text renderer): what the layout of a text yields, here the visible
// characters (the text without its rich-text tags) and the <link="id">text</link> ranges in them.
using System.Collections.Generic;
using System.Text;

namespace TMPro
{
    public class TMP_TextInfo
    {
        public TMP_LinkInfo[] linkInfo = new TMP_LinkInfo[0];

        internal void Parse(string text)
        {
            var visible = new StringBuilder();
            var links = new List<TMP_LinkInfo>();
            string openId = null;
            var openStart = 0;

            void CloseLink()
            {
                if (openId == null) return;
                links.Add(new TMP_LinkInfo(openId, visible.ToString(openStart, visible.Length - openStart), openStart));
                openId = null;
            }

            var i = 0;
            while (i < text.Length)
            {
                var end = text[i] == '<' ? text.IndexOf('>', i + 1) : -1;
                var tag = end > i ? text.Substring(i + 1, end - i - 1) : null;
                if (tag == null || !IsTag(tag))
                {
                    visible.Append(text[i]);
                    i++;
                    continue;
                }

                if (tag.StartsWith("link=", System.StringComparison.OrdinalIgnoreCase))
                {
                    // A link opened inside another one ends the first.
                    CloseLink();
                    openId = Unquote(tag.Substring(5));
                    openStart = visible.Length;
                }
                else if (tag.Equals("/link", System.StringComparison.OrdinalIgnoreCase))
                {
                    CloseLink();
                }
                // Other tags (<b>, <color=...>, ...) are only stripped.
                i = end + 1;
            }
            // A link left open runs to the end of the text.
            CloseLink();

            linkInfo = links.ToArray();
        }

        private static bool IsTag(string tag)
        {
            var body = tag.StartsWith("/") ? tag.Substring(1) : tag;
            return body.Length > 0 && (char.IsLetter(body[0]) || body[0] == '#') && tag.IndexOf('<') < 0;
        }

        private static string Unquote(string value)
        {
            value = value.Trim();
            if (value.Length >= 2 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
                return value.Substring(1, value.Length - 2);
            return value;
        }
    }
}

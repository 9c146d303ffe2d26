// Stand-in for TextMesh Pro (text renderer): one <link="id">text</link> of a text, with the range of
// visible characters it covers.
namespace TMPro
{
    public struct TMP_LinkInfo
    {
        private readonly string _id;
        private readonly string _text;
        internal readonly int firstCharacterIndex;
        internal int characterCount => _text.Length;

        internal TMP_LinkInfo(string id, string text, int firstCharacterIndex)
        {
            _id = id;
            _text = text;
            this.firstCharacterIndex = firstCharacterIndex;
        }

        public string GetLinkID() => _id;

        public string GetLinkText() => _text;
    }
}

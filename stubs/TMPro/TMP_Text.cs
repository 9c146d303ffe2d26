// Stand-in for TextMesh Pro (text renderer): the text component's state (text, colour, font, largest
// auto-size) and the link tags found in its text. Nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public abstract class TMP_Text : MonoBehaviour
    {
        [SerializeField] private string _text = "";
        [SerializeField] private Color _color = new Color(1f, 1f, 1f, 1f);
        [SerializeField] private TMP_FontAsset _font;
        [SerializeField] private float _fontSizeMax = 72f;

        private readonly TMP_TextInfo _textInfo = new TMP_TextInfo();
        private string _parsedText;

        public string text { get { return _text; } set { _text = value; } }
        public Color color { get { return _color; } set { _color = value; } }
        public TMP_FontAsset font { get { return _font; } set { _font = value; } }
        public float fontSizeMax { get { return _fontSizeMax; } set { _fontSizeMax = value; } }

        /// <summary>
        /// Parsed from the current text whenever the text has changed since the last read (also when
        /// the text came in through a serialized field), so the link list always matches the text.
        /// </summary>
        public TMP_TextInfo textInfo
        {
            get
            {
                var current = _text ?? "";
                if (_parsedText != current)
                {
                    _textInfo.Parse(current);
                    _parsedText = current;
                }
                return _textInfo;
            }
        }
    }
}

// Stand-in for TextMesh Pro (text renderer): hit-testing of links. The stand-in renderer lays the
// visible characters out on one line from x = 0, each one unit wide, so character n spans [n, n + 1).
using UnityEngine;

namespace TMPro
{
    public static class TMP_TextUtilities
    {
        /// <summary>
        /// Index into text.textInfo.linkInfo of the link whose characters cover the position, or -1.
        /// The camera is not needed by this layout.
        /// </summary>
        public static int FindIntersectingLink(TMP_Text text, Vector3 position, Camera camera)
        {
            var info = text.textInfo;
            var character = (int)System.Math.Floor(position.x);

            for (var i = 0; i < info.linkInfo.Length; i++)
            {
                var link = info.linkInfo[i];
                if (character >= link.firstCharacterIndex && character < link.firstCharacterIndex + link.characterCount)
                    return i;
            }
            return -1;
        }
    }
}

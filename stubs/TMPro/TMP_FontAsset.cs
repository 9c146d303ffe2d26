// Stand-in for TextMesh Pro (text renderer): a font is a blank placeholder known by its name.
namespace TMPro
{
    public class TMP_FontAsset : UnityEngine.Object
    {
    }
}

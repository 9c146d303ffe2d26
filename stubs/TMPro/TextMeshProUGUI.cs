// Stand-in for TextMesh Pro (text renderer): the UI text component; all its state lives in TMP_Text.
namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text
    {
    }
}

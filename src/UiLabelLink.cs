/*
 * Opens the link under the mouse in a clicked TextMeshPro label, using either the link's visible
 * text or its ID as the URL.
 */
using UnityEngine;
using TMPro;

public class UiLabelLink : MonoBehaviour
{
    public OnPointerClickHandler OnPointerClickHandler;
    public UiLabel UiLabel;
    public bool UseTextAsLink;

    private void Awake()
    {
        OnPointerClickHandler.OnPointerClicked += OnLinkClick;
    }
    
    // If the user clicks a hyperlink we want to open a browser window
    public void OnLinkClick()
    {
        // A null camera suits a screen-space overlay canvas; -1 means no link is under the
        // pointer.
        int index = TMP_TextUtilities.FindIntersectingLink(UiLabel.Label, Input.mousePosition, null);
        if (index != -1)
        {
            TMP_LinkInfo linkInfo = UiLabel.Label.textInfo.linkInfo[index];
            Application.OpenURL(UseTextAsLink ? linkInfo.GetLinkText() : linkInfo.GetLinkID());
        }
    }
}

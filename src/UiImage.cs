using UnityEngine;
using UnityEngine.UI;

// UiImage defines a style for using images. It doesn't have its own image, but should be attached to a GameObject
// that has an Image component. It exposes the sprite and the color of that image so they can be themed.
[RequireComponent(typeof(UiElement))]
public class UiImage : MonoBehaviour
{
    /// <summary>
    /// The Image whose sprite and colour are exposed; it must be assigned, since the properties do
    /// not check for null.
    /// </summary>
    public Image Image;

    public Sprite Sprite
    {
        get { return Image.sprite; }
        set { Image.sprite = value; }
    }

    public Color Color
    {
        get { return Image.color; }
        set { Image.color = value; }
    }
}

/// <summary>
/// Label variants, each matched by name to a color in IThemeConfig.
/// </summary>
public enum UiLabelStyle
{
    Copy,
    Title,
    PopupCopy,
    PopupTitle,
    GdprCopy,
    GdprTitle,
    AccentButtonText,
    SubtleButtonText
}

/// <summary>
/// Button variants; IThemeConfig has state colors for all but Play.
/// </summary>
public enum UiButtonStyle
{
    Default,
    Accent,
    Decline,
    Subtle,
    Play
}

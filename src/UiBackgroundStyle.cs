/// <summary>
/// Background variants Default, Popup and Gdpr; IThemeConfig has a color for each.
/// </summary>
public enum UiBackgroundStyle
{
    Default,
    Popup,
    Gdpr
}

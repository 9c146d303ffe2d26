/// <summary>
/// Theme contract: a flag, listener add and remove, and a callback receiving IThemeConfig.
/// </summary>
public interface IThemeable
{
    bool IsThemeable { get; set; }

    void AddThemeEventListeners();
    void RemoveThemeEventListeners();
    void OnThemeChanged(IThemeConfig themeConfig);
}

/*
 * A themed background on an Image. On enable it subscribes to the sibling UiElement's theme-change
 * event and paints the Image with the theme's background sprite and the colour chosen by Style. On
 * disable it unsubscribes and drops the cached theme. A theme passed by the change event replaces
 * the cached one; otherwise the theme is read from the shared config context on first use.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Themed background. It sits on a GameObject with an Image and takes the theme's background
/// sprite and the colour of its style.
/// </summary>
[RequireComponent(typeof(UiElement))]
public class UiBackground : MonoBehaviour, IThemeable
{
    public UiBackgroundStyle Style = UiBackgroundStyle.Default;

    [SerializeField] private bool _isThemeable = true;

    private Image _image;
    private Image Image
    {
        get { return _image ?? (_image = GetComponent<Image>()); }
    }

    public Color Color
    {
        get { return Image.color; }
        set { Image.color = value; }
    }

    private void UpdateState()
    {
        // With IsThemeable false, neither the sprite nor the colour is touched, so values set from
        // outside stay.
        if (IsThemeable)
        {
            Image.sprite = Theme.BackgroundSprite;

            // A Style without a case here still gets the theme sprite but keeps its current
            // colour.
            switch (Style)
            {
                case UiBackgroundStyle.Default:
                    Color = Theme.BackgroundColor;
                    break;
                case UiBackgroundStyle.Popup:
                    Color = Theme.PopupBackgroundColor;
                    break;
                case UiBackgroundStyle.Gdpr:
                    Color = Theme.GdprBackgroundColor;
                    break;
            }
        }
    }

    private UiElement _uiElement;
    public UiElement UiElement
    {
        get { return _uiElement ?? (_uiElement = GetComponent<UiElement>()); }
    }

    #region IThemeable implementation

    public bool IsThemeable
    {
        get { return _isThemeable; }
        set { _isThemeable = value; }
    }

    private IThemeConfig _themeConfig;
    private IThemeConfig Theme
    {
        get { return _themeConfig ?? (_themeConfig = Contexts.sharedInstance.config.theme); }
    }

    #endregion

    #region MonoBehaviour methods

    private void OnEnable()
    {
        AddThemeEventListeners();

        UpdateState();
    }

    private void OnDisable()
    {
        RemoveThemeEventListeners();

        // Clearing the cache makes the next OnEnable read the config context's current theme,
        // which picks up a change made while this component was disabled.
        _themeConfig = null;
    }

    #endregion

    #region IThemeable Listener implementation

    public void AddThemeEventListeners()
    {
        UiElement.OnThemeChanged += OnThemeChanged;
    }

    public void RemoveThemeEventListeners()
    {
        UiElement.OnThemeChanged -= OnThemeChanged;
    }

    public void OnThemeChanged(IThemeConfig themeConfig)
    {
        // Caching the passed theme first makes UpdateState paint with the new theme rather than
        // the earlier one.
        _themeConfig = themeConfig;
        UpdateState();
    }

    #endregion
}

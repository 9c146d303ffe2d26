/*
 * Applies the theme's scrollbar sprite and colour to whichever of the horizontal and vertical
 * scrollbar images are assigned. It updates on enable and on each theme event from the sibling
 * UiElement, caching the theme in between and clearing it on disable.
 */
using UnityEngine;
using UnityEngine.UI;

using Entitas.Unity;

[RequireComponent(typeof(UiElement))]
public class UiScrollView : MonoBehaviour, IThemeable
{
    /// <summary>
    /// Optional: UpdateState skips a null image, and the same holds for the vertical bar.
    /// </summary>
    public Image HorizontalScrollbar;
    
    public Image VerticalScrollbar;

    [SerializeField]
    private bool _isThemeable = true;

    #region IEnableable implementation

    private UiElement _uiElement;
    public UiElement UiElement
    {
        get { return _uiElement ?? (_uiElement = GetComponent<UiElement>()); }
    }

    #endregion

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
        // Subscribed before the first update so a later theme change also restyles the bars.
        AddThemeEventListeners();

        UpdateState();
    }

    private void OnDisable()
    {
        RemoveThemeEventListeners();
        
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
        _themeConfig = themeConfig;
        UpdateState();
    }

    #endregion

    #region Private methods

    private void UpdateState()
    {
        if (IsThemeable)
        {
            if (HorizontalScrollbar != null)
            {
                // Both bars get the same theme sprite and colour.
                HorizontalScrollbar.sprite = Theme.ScrollbarSprite;
                HorizontalScrollbar.color = Theme.ScrollbarColor;
            }

            if (VerticalScrollbar != null)
            {
                VerticalScrollbar.sprite = Theme.ScrollbarSprite;
                VerticalScrollbar.color = Theme.ScrollbarColor;
            }
        }
    }

    #endregion
}

/*
 * Drives an image-only button: pointer down plays the theme's button sound and a click calls the
 * registered listeners, both only when the sibling UiElement and its UiElement ancestors are
 * enabled. There is no pressed look; the only visual it sets is the icon's colour, which
 * UpdateState picks from the theme's enabled or disabled image-button colour. UiElement enable and
 * theme events rerun UpdateState, and the cached theme is cleared on disable so the next enable
 * reads it again.
 */
using Entitas;
using UnityEngine;
using UnityEngine.EventSystems;

using GameKit;


// UiImageButton is for a button that has image content instead of text. It handles the clicking, but is not responsible
// for delegating to the image itself, which is its own component.
[RequireComponent(typeof(UiElement))]
public class UiImageButton : MonoBehaviour,
    IPointerDownHandler,
    IPointerUpHandler,
    IPointerClickHandler,
    IEnableable,
    IThemeable
{
    /// <summary>
    /// Only its Color is set, and only while the button is themeable.
    /// </summary>
    public UiImage Icon;
    
    public delegate void UiButtonClickDelegate(UiImageButton button);
    private UiButtonClickDelegate _onClick;

    [SerializeField]
    private bool _isThemeable = true;

    private bool RespondsToInteraction
    {
        get { return UiElement.IsEnabledInHierarchy(UiElement); }
    }
    
    public void OnPointerDown(PointerEventData eventData)
    {
        if (RespondsToInteraction)
        {
            Contexts.sharedInstance.audio.CreateEntity().AddAudio(Theme.ButtonSound);
        }
    }

    /// <summary>
    /// Nothing to undo here, since pointer down changes no visuals; the method exists to satisfy
    /// IPointerUpHandler.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // A button disabled in the hierarchy drops the click without calling listeners.
        if (RespondsToInteraction && _onClick != null)
        {
            _onClick(this);
        }
    }
    
    public void AddClickListener(UiButtonClickDelegate onClick)
    {
        _onClick += onClick;
    }
    
    public void RemoveClickListener(UiButtonClickDelegate onClick)
    {
        _onClick -= onClick;
    }
    
    private void UpdateState()
    {
        if (IsThemeable)
        {
            // Enabled means this element and each UiElement ancestor up to the first parent
            // without one are enabled.
            Icon.Color = UiElement.IsEnabledInHierarchy(UiElement)
                ? Theme.ImageButtonColor
                : Theme.ImageButtonDisabledColor;
        }
    }

    #region IEnableable implementation

    private UiElement _uiElement;
    public UiElement UiElement
    {
        get { return _uiElement ?? (_uiElement = GetComponent<UiElement>()); }
    }

    public bool IsEnabled
    {
        get { return UiElement.IsEnabled; }
        set { UiElement.IsEnabled = value; }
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

    /// <summary>
    /// Listeners are added before UpdateState so later enable and theme changes recolour the icon.
    /// </summary>
    private void OnEnable()
    {
        AddEnableEventListeners();
        AddThemeEventListeners();
        
        UpdateState();
    }

    private void OnDisable()
    {
        RemoveEnableEventListeners();
        RemoveThemeEventListeners();
        
        _themeConfig = null;
    }

    #endregion

    #region IEnableable Listener implementation

    public void AddEnableEventListeners()
    {
        UiElement.OnEnabledChanged += OnEnabledChanged;
        UiElement.OnParentEnabledChanged += OnParentEnabledChanged;
    }

    public void RemoveEnableEventListeners()
    {
        UiElement.OnEnabledChanged -= OnEnabledChanged;
        UiElement.OnParentEnabledChanged -= OnParentEnabledChanged;
    }

    public void OnEnabledChanged(UiElement uiElement, bool value)
    {
        UpdateState();
    }

    public void OnParentEnabledChanged(UiElement uiElement, bool isEnabled)
    {
        UpdateState();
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
}

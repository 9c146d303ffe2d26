/*
 * Drives a text button from pointer events: pointer down plays the theme's button sound and, when
 * themeable, shows the pressed look; pointer up restores the released look; a click calls the
 * registered listeners. Each of these first checks that the sibling UiElement and its UiElement
 * ancestors are enabled. Enable and theme changes arrive as events from that UiElement, and each
 * reruns UpdateState, which picks the released or disabled look. The theme is cached in a field
 * that theme events overwrite and OnDisable clears, so the next enable reads it again from the
 * config context.
 */
using Entitas;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using GameKit;


[RequireComponent(typeof(UiElement))]
public class UiButton : MonoBehaviour,
    IPointerDownHandler,
    IPointerUpHandler,
    IPointerClickHandler,
    IEnableable,
    IThemeable
{
    /// <summary>
    /// Label whose text, style and maximum font size the state methods set; Text and
    /// LocalizeTextKey forward to it, so it must be assigned before either is used.
    /// </summary>
    public UiLabel Label;
    
    /// <summary>
    /// Image whose sprite and colour UpdateState and the released, pressed and disabled methods
    /// set.
    /// </summary>
    public UiImage Image;

    public string Text
    {
        get { return Label.Text; }
        set { Label.Text = value;}
    }
    
    /// <summary>
    /// Picks the theme colour, label style and maximum font size the three state methods apply; it
    /// is read only when one of them runs, so a change shows on the next state update.
    /// </summary>
    public UiButtonStyle Style = UiButtonStyle.Default;
    
    public delegate void UiButtonClickDelegate(UiButton button);
    private UiButtonClickDelegate _onClick;

    /// <summary>
    /// Serialized so it can be turned off per button; when false the look is left alone, but the
    /// sound still plays and listeners are still called.
    /// </summary>
    [SerializeField] private bool _isThemeable = true;
    

    /// <summary>
    /// True only when this UiElement is enabled and so is each UiElement ancestor up to the first
    /// parent that has none; the walk stops there and counts as enabled.
    /// </summary>
    private bool RespondsToInteraction
    {
        get { return UiElement.IsEnabledInHierarchy(UiElement); }
    }
    
    public void OnPointerDown(PointerEventData eventData)
    {
        if (RespondsToInteraction)
        {
            if (IsThemeable)
            {
                UpdateButtonDown();
            }
            // The sound plays whenever the button responds, themeable or not, by creating an audio
            // entity in the shared audio context.
            Contexts.sharedInstance.audio.CreateEntity().AddAudio(Theme.ButtonSound);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // If the button was disabled between down and up, nothing is restored here; the disabled
        // look comes from UpdateState through the enable events.
        if (RespondsToInteraction && IsThemeable)
        {
            UpdateButtonUp();
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // A button disabled in the hierarchy drops the click without calling listeners.
        if (RespondsToInteraction && _onClick != null)
        {
            _onClick(this);
        }
    }
    
    /// <summary>
    /// Listeners combine into one multicast delegate, so adding the same one twice calls it twice
    /// per click, and each removal takes out one copy.
    /// </summary>
    public void AddClickListener(UiButtonClickDelegate onClick)
    {
        _onClick += onClick;
    }
    
    public void RemoveClickListener(UiButtonClickDelegate onClick)
    {
        _onClick -= onClick;
    }
    
    /// <summary>
    /// Sets the theme sprite, then the released look if enabled in the hierarchy or the disabled
    /// look otherwise; it never leaves the pressed look in place.
    /// </summary>
    private void UpdateState()
    {
        if (IsThemeable)
        {
            Image.Sprite = Theme.ButtonSprite;

            if (UiElement.IsEnabledInHierarchy(UiElement))
            {
                UpdateButtonUp();
            }
            else
            {
                UpdateButtonDisabled();
            }
        }
    }

    private void UpdateButtonUp()
    {
        switch (Style)
        {
            case UiButtonStyle.Default:
                Image.Color = Theme.ButtonUpColor;
                // Setting Label.Style only records the style; the label applies its font and
                // colour in its own UpdateState, which runs on its enable or a theme change.
                Label.Style = UiLabelStyle.Copy;
                // Caps TextMeshPro auto-sizing: 72 for Default and 100 for every other style, the
                // same in all three state methods.
                Label.Label.fontSizeMax = 72f;
                break;

            case UiButtonStyle.Accent:
                Image.Color = Theme.AccentButtonUpColor;
                Label.Style = UiLabelStyle.AccentButtonText;
                Label.Label.fontSizeMax = 100f;
                break;

            case UiButtonStyle.Decline:
                Image.Color = Theme.DeclineButtonUpColor;
                Label.Style = UiLabelStyle.Title;
                Label.Label.fontSizeMax = 100f;
                break;
            
            case UiButtonStyle.Subtle:
                Image.Color = Theme.SubtleButtonUpColor;
                Label.Style = UiLabelStyle.SubtleButtonText;
                Label.Label.fontSizeMax = 100f;
                break;
            case UiButtonStyle.Play:
                Image.Color = Theme.SubtleButtonUpColor;
                Label.Style = UiLabelStyle.Title;
                Label.Label.fontSizeMax = 100f;
                break;
        }
    }
    
    private void UpdateButtonDown()
    {
        switch (Style)
        {
            case UiButtonStyle.Default:
                Image.Color = Theme.ButtonDownColor;
                Label.Style = UiLabelStyle.Copy;
                Label.Label.fontSizeMax = 72f;
                break;

            case UiButtonStyle.Accent:
                // In the pressed look Accent uses the Title label style, while its released and
                // disabled looks use AccentButtonText.
                Label.Style = UiLabelStyle.Title;

                Image.Color = Theme.AccentButtonDownColor;
                Label.Label.fontSizeMax = 100f;
                break;

            case UiButtonStyle.Decline:
                Image.Color = Theme.DeclineButtonDownColor;
                Label.Style = UiLabelStyle.Title;
                Label.Label.fontSizeMax = 100f;
                break;
            
            case UiButtonStyle.Subtle:
                Image.Color = Theme.SubtleButtonDownColor;
                Label.Style = UiLabelStyle.SubtleButtonText;
                Label.Label.fontSizeMax = 100f;
                break;
            case UiButtonStyle.Play:
                // Play uses SubtleButtonUpColor in all three looks, so its image colour stays the
                // same on press and disable.
                Image.Color = Theme.SubtleButtonUpColor;
                Label.Style = UiLabelStyle.Title;
                Label.Label.fontSizeMax = 100f;
                break;
        }
    }

    private void UpdateButtonDisabled()
    {
        switch (Style)
        {
            case UiButtonStyle.Default:
                Image.Color = Theme.ButtonDisabledColor;
                Label.Style = UiLabelStyle.Copy;
                Label.Label.fontSizeMax = 72f;
                break;

            case UiButtonStyle.Accent:
                Image.Color = Theme.AccentButtonDisabledColor;
                Label.Style = UiLabelStyle.AccentButtonText;
                Label.Label.fontSizeMax = 100f;
                break;

            case UiButtonStyle.Decline:
                Image.Color = Theme.DeclineButtonDisabledColor;
                Label.Style = UiLabelStyle.Title;
                Label.Label.fontSizeMax = 100f;
                break;
            
            case UiButtonStyle.Subtle:
                Image.Color = Theme.SubtleButtonDisabledColor;
                Label.Style = UiLabelStyle.SubtleButtonText;
                Label.Label.fontSizeMax = 100f;
                break;
            case UiButtonStyle.Play:
                Image.Color = Theme.SubtleButtonUpColor;
                Label.Style = UiLabelStyle.Title;
                Label.Label.fontSizeMax = 100f;
                break;
        }
    }

    #region IEnableable implementation

    private UiElement _uiElement;
    public UiElement UiElement
    {
        // Found once on the same GameObject and cached; RequireComponent makes sure there is one.
        get { return _uiElement ?? (_uiElement = GetComponent<UiElement>()); }
    }

    /// <summary>
    /// Stored on the UiElement, whose setter raises OnEnabledChanged and tells child UiElements,
    /// which reruns UpdateState here.
    /// </summary>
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
        // Reads the config context's theme the first time it is needed after enable; theme events
        // replace the cached value.
        get { return _themeConfig ?? (_themeConfig = Contexts.sharedInstance.config.theme); }
    }

    #endregion

    #region ILocalizable implementation

    /// <summary>
    /// Forwards to the label, whose setter looks the key up at once when a localization is
    /// available.
    /// </summary>
    public string LocalizeTextKey
    {
        get { return Label.LocalizeTextKey; }
        set { Label.LocalizeTextKey = value; }
    }
    
    #endregion
    
    #region MonoBehaviour methods

    /// <summary>
    /// Subscribes before UpdateState so later enable and theme events keep the look in step with
    /// what UpdateState sets here.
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
        
        // Clearing the cache makes the next enable read the current theme instead of the one held
        // before disable.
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

    /// <summary>
    /// Any ancestor's change leads to the same full recheck, since UpdateState walks the hierarchy
    /// itself rather than using the passed values.
    /// </summary>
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
        // The theme from the event replaces the cached one before the look is reapplied.
        _themeConfig = themeConfig;
        UpdateState();
    }

    #endregion
}

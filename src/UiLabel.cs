/*
 * Styles a TextMeshPro label from the theme and fills its text from the app's localization table.
 * UpdateState maps Style to a theme font and colour when themeable, and Localize looks up the
 * stored key when localizable and a localization is present. On enable the label subscribes to
 * UiElement theme events and registers a listener entity in the app context so a new localization
 * relocalizes it; on disable both are removed and the cached theme is dropped.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(UiElement))]
public class UiLabel : MonoBehaviour, IThemeable, IAnyLocalizationListener
{
    #region Protected properties of UiLabel and subclasses

    public TextMeshProUGUI Label;

    public string Text
    {
        get { return Label.text; }
        set { Label.text = value; }
    }

    public Color Color
    {
        get { return Label.color; }
        set { Label.color = value; }
    }

    #endregion

    /// <summary>
    /// Read only by UpdateState, so a change restyles the label on the next enable or theme change,
    /// not at once.
    /// </summary>
    public UiLabelStyle Style = UiLabelStyle.Copy;

    #region Private members

    [SerializeField]
    private bool _isThemeable = true;

    [SerializeField]
    private bool _isLocalizable = true;

    #endregion

    /// <summary>
    /// Styles not listed in the switch leave the font and colour as they are.
    /// </summary>
    private void UpdateState()
    {
        if (IsThemeable)
        {
            switch (Style)
            {
                case UiLabelStyle.Copy:
                    Label.font = Theme.CopyFont;
                    Label.color = Theme.CopyColor;
                    break;
                case UiLabelStyle.Title:
                    Label.font = Theme.TitleFont;
                    Label.color = Theme.TitleColor;
                    break;
                case UiLabelStyle.PopupCopy:
                    Label.font = Theme.CopyFont;
                    Label.color = Theme.PopupCopyColor;
                    break;
                case UiLabelStyle.PopupTitle:
                    Label.font = Theme.TitleFont;
                    Label.color = Theme.PopupTitleColor;
                    break;
                case UiLabelStyle.GdprCopy:
                    Label.font = Theme.CopyFont;
                    Label.color = Theme.GdprCopyColor;
                    break;
                case UiLabelStyle.GdprTitle:
                    Label.font = Theme.TitleFont;
                    Label.color = Theme.GdprTitleColor;
                    break;
                case UiLabelStyle.AccentButtonText:
                    Label.font = Theme.TitleFont;
                    Label.color = Theme.AccentButtonTextColor;
                    break;
                case UiLabelStyle.SubtleButtonText:
                    Label.font = Theme.TitleFont;
                    Label.color = Theme.SubtleButtonTextColor;
                    break;
            }
        }
    }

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
        // Cached on first use after enable; theme events replace it and OnDisable clears it.
        get { return _themeConfig ?? (_themeConfig = Contexts.sharedInstance.config.theme); }
    }

    #endregion

    #region ILocalizable implementation

    public bool IsLocalizable
    {
        get { return _isLocalizable; }
        set { _isLocalizable = value; }
    }

    /// <summary>
    /// Hidden in the inspector but still serialized with the component.
    /// </summary>
    [SerializeField] [HideInInspector] private string _localizeTextKey;
    public string LocalizeTextKey
    {
        get { return _localizeTextKey; }
        // Setting the key relocalizes at once, even while the label is disabled, as long as it is
        // localizable and a localization exists.
        set
        {
            _localizeTextKey = value;
            Localize();
        }
    }
    
    #endregion

    #region IAnyLocalizationListener implementation

    private AppEntity _listener;
    
    #endregion

    #region MonoBehaviour methods

    private void OnEnable()
    {
        AddThemeEventListeners();

        Contexts contexts = Contexts.sharedInstance;
        // One listener entity per enabled label; its AnyLocalization listener makes
        // OnAnyLocalization run when the localization in the app context changes.
        _listener = contexts.app.CreateEntity();
        _listener.AddAnyLocalizationListener(this);

        // Both run so a label enabled after a theme or language change shows the current ones.
        UpdateState();
        Localize();
    }

    private void OnDisable()
    {
        RemoveThemeEventListeners();
        
        // Destroying the entity ends the localization subscription; the next enable creates a new
        // one.
        _listener.Destroy();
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

    #region IAnyLocalizationListener implementation

    public void OnAnyLocalization(AppEntity entity, Localization value)
    {
        Localize();
    }

    #endregion

    #region Private methods

    private void Localize()
    {
        if (IsLocalizable)
        {
            Contexts contexts = Contexts.sharedInstance;
            // Without a localization in the app context the current text is left unchanged.
            if (contexts.app.hasLocalization)
            {
                // Writes through Text, replacing whatever the label held.
                Text = contexts.app.localization.value[_localizeTextKey];
            }
        }
    }
    
    #endregion
}

/*
 * Backs a screen with a themed background and a back button. Clicking the back button marks the
 * game entity linked to this GameObject as destroyed, and UpdateState sets the background to the
 * theme's screen colour when themeable. The click listener and the UiElement enable and theme
 * listeners are added on enable and removed on disable, which also drops the cached theme.
 */
using Entitas;
using UnityEngine;

using Entitas.Unity;

[RequireComponent(typeof(UiElement))]
public class UiScreen : MonoBehaviour, IEnableable, IThemeable
{
    [SerializeField] private bool _isThemeable = true;
    public UiImageButton BackButton;
    public UiBackground Background;

    private void AddListeners()
    {
        BackButton.AddClickListener(OnBackButtonClicked);
    }

    private void RemoveListeners()
    {
        BackButton.RemoveClickListener(OnBackButtonClicked);
    }

    private void OnBackButtonClicked(UiImageButton button)
    {
        // Needs an entity link on this GameObject, and the cast expects the linked entity to be a
        // GameEntity.
        GameEntity entity = (GameEntity)gameObject.GetEntityLink().entity;
        // Only sets the flag; nothing here removes the GameObject.
        entity.isDestroyed = true;
    }

    private void UpdateState()
    {
        if (IsThemeable)
        {
            // The colour does not depend on enabled state, so enable events just reapply it.
            Background.Color = Theme.ScreenBackgroundColor;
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

    private void OnEnable()
    {
        // The back button listener is added on each enable and removed on each disable, so it is
        // registered once while the screen is active.
        AddListeners();
        AddEnableEventListeners();
        AddThemeEventListeners();

        UpdateState();
    }

    private void OnDisable()
    {
        RemoveListeners();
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

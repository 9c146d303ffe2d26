/*
 * Toggle switch control. A click flips the toggled state, and so does a press that leaves the
 * control before release. UpdateState moves the knob and, when themeable, applies theme sprites
 * plus colors for the enabled or disabled look, and toggle listeners are then notified. While
 * enabled, the switch redraws on its UiElement's enable and theme-change events. It caches the
 * theme lazily and clears it on disable.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

[RequireComponent(typeof(UiElement))]
public class UiSwitch : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerExitHandler, IEnableable, IThemeable
{
  public delegate void UiSwitchClickDelegate(UiSwitch s);

  public UiImage Outer;
  public UiImage Inner;
  public UiImage Knob;
  public float ToggleDuration;
  public Vector2 ToggleOnPosition;
  public Vector2 ToggleOffPosition;

  /// <summary>
  /// Starts toggled on, and OnEnable draws this state without animation.
  /// </summary>
  bool _isToggled = true;
  UiSwitchClickDelegate _onToggle;
  bool _isPointerDown;
  /// <summary>
  /// One-shot flag read by UpdateState and UpdateInnerColor. UpdateState clears it at the end, so
  /// later redraws from enable or theme events snap instead of tweening.
  /// </summary>
  bool _isAnimated;

  UiElement _uiElement;

  [SerializeField] bool _isThemeable = true;
  IThemeConfig _themeConfig;

  public bool IsToggled { get { return _isToggled; } }
  /// <summary>
  /// The input handlers ignore events unless UiElement.IsEnabledInHierarchy reports this element as
  /// enabled.
  /// </summary>
  bool RespondsToInteraction { get { return UiElement.IsEnabledInHierarchy(UiElement); } }
  public void SetIsToggled(bool isToggled, bool animated = false)
  {
    _isToggled = isToggled;
    _isAnimated = animated;

    UpdateState();

    // Listeners run even when the value is unchanged and for unanimated, programmatic sets.
    if (_onToggle != null)
    {
      _onToggle(this);
    }
  }

  public void OnPointerClick(PointerEventData eventData)
  {
    if (RespondsToInteraction)
    {
      // Clearing the press flag stops a later OnPointerExit from toggling a second time.
      _isPointerDown = false;
      SetIsToggled(!IsToggled, true);
    }
  }

  public void OnPointerDown(PointerEventData eventData)
  {
    if (RespondsToInteraction)
    {
      _isPointerDown = true;
    }
  }

  public void OnPointerExit(PointerEventData eventData)
  {
    // A press that leaves the control before release also toggles it, so dragging off the switch
    // acts like a click.
    if (RespondsToInteraction && _isPointerDown)
    {
      _isPointerDown = false;
      SetIsToggled(!IsToggled, true);
    }
  }

  public void AddToggleListener(UiSwitchClickDelegate onToggle)
  {
    _onToggle += onToggle;
  }

  public void RemoveToggleListener(UiSwitchClickDelegate onToggle)
  {
    _onToggle -= onToggle;
  }

  void UpdateState()
  {
    var knobPosition = _isToggled ? ToggleOnPosition : ToggleOffPosition;

    if (_isAnimated)
    {
      // Tweens the knob's anchored position over ToggleDuration; the other branch sets it at once.
      Knob.GetComponent<RectTransform>().DOAnchorPos(knobPosition, ToggleDuration).Play();
    }
    else
    {
      Knob.GetComponent<RectTransform>().anchoredPosition = knobPosition;
    }

    if (IsThemeable)
    {
      Outer.Sprite = Theme.SwitchOuterSprite;
      Inner.Sprite = Theme.SwitchInnerSprite;
      Knob.Sprite = Theme.SwitchKnobSprite;

      // Colors depend on both the toggle state and the enabled state, which gives four possible
      // inner colors.
      if (UiElement.IsEnabledInHierarchy(UiElement))
      {
        Outer.Color = Theme.SwitchOuterColor;
        UpdateInnerColor(_isToggled ? Theme.SwitchInnerOnColor : Theme.SwitchInnerOffColor);
        Knob.Color = Theme.SwitchKnobColor;
      }
      else
      {
        Outer.Color = Theme.SwitchOuterDisabledColor;
        UpdateInnerColor(_isToggled ? Theme.SwitchInnerDisabledOnColor : Theme.SwitchInnerDisabledOffColor);
        Knob.Color = Theme.SwitchKnobDisabledColor;
      }
    }

    _isAnimated = false;
  }

  void UpdateInnerColor(Color color)
  {
    if (_isAnimated)
    {
      DOTween.To(() => Inner.Color, c => Inner.Color = c, color, ToggleDuration).Play();
    }
    else
    {
      Inner.Color = color;
    }
  }

  /// <summary>
  /// Looked up once and then cached; RequireComponent keeps a UiElement on the same GameObject.
  /// </summary>
  public UiElement UiElement { get { return _uiElement ?? (_uiElement = GetComponent<UiElement>()); } }
  public bool IsEnabled
  {
    get { return this.UiElement.IsEnabled; }
    set { this.UiElement.IsEnabled = value; }
  }

  public bool IsThemeable { get { return _isThemeable; } set { _isThemeable = value; } }
  /// <summary>
  /// Uses the shared config's theme until OnThemeChanged supplies one. Because OnDisable clears the
  /// cache, the next use after re-enabling reloads it.
  /// </summary>
  IThemeConfig Theme { get { return _themeConfig ?? (_themeConfig = Contexts.sharedInstance.config.theme); } }

  void OnEnable()
  {
    AddEnableEventListeners();
    AddThemeEventListeners();

    UpdateState();
  }

  void OnDisable()
  {
    RemoveEnableEventListeners();
    RemoveThemeEventListeners();

    _themeConfig = null;
  }

  public void AddEnableEventListeners()
  {
    this.UiElement.OnEnabledChanged += OnEnabledChanged;
    this.UiElement.OnParentEnabledChanged += OnParentEnabledChanged;
  }

  public void RemoveEnableEventListeners()
  {
    this.UiElement.OnEnabledChanged -= OnEnabledChanged;
    this.UiElement.OnParentEnabledChanged -= OnParentEnabledChanged;
  }

  public void OnEnabledChanged(UiElement uiElement, bool value)
  {
    UpdateState();
  }

  public void OnParentEnabledChanged(UiElement uiElement, bool isEnabled)
  {
    UpdateState();
  }

  public void AddThemeEventListeners()
  {
    this.UiElement.OnThemeChanged += OnThemeChanged;
  }

  public void RemoveThemeEventListeners()
  {
    this.UiElement.OnThemeChanged -= OnThemeChanged;
  }

  public void OnThemeChanged(IThemeConfig themeConfig)
  {
    // The theme delivered with the event replaces the cached one before the redraw.
    _themeConfig = themeConfig;
    UpdateState();
  }
}

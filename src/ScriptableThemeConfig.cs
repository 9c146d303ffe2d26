/*
 * A ScriptableObject asset, made from the editor's Create menu under the path in CreateAssetMenu,
 * that holds one theme's colours, sprites, fonts and audio clips. Each private serialized field is
 * stored in the asset and read back unchanged by the IThemeConfig getter of the same name. The
 * Header attributes only group the fields in the Inspector. Several of these assets can exist side
 * by side, and ThemeUserDataSystem picks the active one by Id.
 */
using TMPro;
using UnityEngine;

[CreateAssetMenu(menuName = "GameKit/Configs/Theme Config")]
public class ScriptableThemeConfig : ScriptableObject, IThemeConfig
{
    /// <summary>
    /// A Color left unset in the asset keeps the struct default (0, 0, 0, 0), which is black with
    /// zero alpha, so it draws fully transparent.
    /// </summary>
    [Header("Camera"), SerializeField]
    private Color _cameraBackgroundColor;

    /// <summary>
    /// ThemeUserDataSystem saves this id to PlayerPrefs under GameKit.Theme.Id. On a change it
    /// takes the first of AppController.ThemeConfigs whose Id equals the saved string, compared
    /// with == and so case-sensitively. Ids should therefore be distinct across those assets, and
    /// after an id is changed here, a value saved earlier no longer matches it.
    /// </summary>
    [Header("Theme"), SerializeField]
    private string _id;

    [Header("Async Loading"), SerializeField]
    private Sprite _asyncLoadingBackgroundSprite;

    [SerializeField]
    private Color _asyncLoadingBackgroundColor;

    /// <summary>
    /// On a theme change ThemeUserDataSystem hands this clip to the audio context as its Music.
    /// </summary>
    [Header("Music"), SerializeField]
    private AudioClip _music;

    [Header("Player"), SerializeField]
    private AudioClip _playerDeadSound;

    [SerializeField]
    private AudioClip _playerFitSound;

    [SerializeField]
    private AudioClip _playerCoinSound;

    [SerializeField]
    private AudioClip _playerShapeShifterSound;

    [Header("Fog"), SerializeField]
    private Color _fogColor;

    [Header("Splash Screen"), SerializeField]
    private Color _splashScreenLogoColor;

    /// <summary>
    /// A themeable UiBackground sets this sprite on its Image and then sets the Image colour to
    /// BackgroundColor, PopupBackgroundColor or GdprBackgroundColor, chosen by its Style; that
    /// colour tints the sprite.
    /// </summary>
    [Header("Background"), SerializeField]
    private Sprite _backgroundSprite;

    [SerializeField]
    private Color _backgroundColor;

    [SerializeField]
    private Color _popupBackgroundColor;

    [SerializeField]
    private Color _gdprBackgroundColor;

    /// <summary>
    /// Button colours come in four sets (plain, accent, decline and subtle), each with an up, a
    /// down and a disabled value.
    /// </summary>
    [Header("Button"), SerializeField]
    private Sprite _buttonSprite;

    [SerializeField]
    private AudioClip _buttonSound;

    [SerializeField]
    private Color _buttonUpColor;

    [SerializeField]
    private Color _buttonDownColor;

    [SerializeField]
    private Color _buttonDisabledColor;

    [SerializeField]
    private Color _accentButtonUpColor;

    [SerializeField]
    private Color _accentButtonDownColor;

    [SerializeField]
    private Color _accentButtonDisabledColor;

    [SerializeField]
    private Color _declineButtonUpColor;

    [SerializeField]
    private Color _declineButtonDownColor;

    [SerializeField]
    private Color _declineButtonDisabledColor;

    [SerializeField]
    private Color _subtleButtonUpColor;

    [SerializeField]
    private Color _subtleButtonDownColor;

    [SerializeField]
    private Color _subtleButtonDisabledColor;

    [Header("Image Button"), SerializeField]
    private Color _imageButtonColor;

    [SerializeField]
    private Color _imageButtonDisabledColor;

    /// <summary>
    /// Both TMP_FontAsset fields are TextMesh Pro fonts; an unset one stays a null reference and
    /// its getter returns that null as stored.
    /// </summary>
    [Header("Label"), SerializeField]
    private TMP_FontAsset _copyFont;

    [SerializeField]
    private Color _copyColor;

    [SerializeField]
    private TMP_FontAsset _titleFont;

    [SerializeField]
    private Color _titleColor;

    [SerializeField]
    private Color _popupCopyColor;

    [SerializeField]
    private Color _popupTitleColor;

    [SerializeField]
    private Color _gdprCopyColor;

    [SerializeField]
    private Color _gdprTitleColor;

    [SerializeField]
    private Color _accentButtonTextColor;

    [SerializeField]
    private Color _subtleButtonTextColor;

    [Header("Screen"), SerializeField]
    private Sprite _screenBackgroundSprite;

    [SerializeField]
    private Color _screenBackgroundColor;

    [Header("Scroll View"), SerializeField]
    private Sprite _scrollbarSprite;

    [SerializeField]
    private Color _scrollbarColor;

    /// <summary>
    /// Switch sprites and colours are split into outer, inner and knob parts. The inner colour also
    /// differs between on and off, in both the enabled and the disabled set.
    /// </summary>
    [Header("Switch"), SerializeField]
    private Sprite _switchOuterSprite;

    [SerializeField]
    private Sprite _switchInnerSprite;

    [SerializeField]
    private Sprite _switchKnobSprite;

    [SerializeField]
    private Color _switchOuterColor;

    [SerializeField]
    private Color _switchInnerOnColor;

    [SerializeField]
    private Color _switchInnerOffColor;

    [SerializeField]
    private Color _switchKnobColor;

    [SerializeField]
    private Color _switchOuterDisabledColor;

    [SerializeField]
    private Color _switchInnerDisabledOnColor;

    [SerializeField]
    private Color _switchInnerDisabledOffColor;

    [SerializeField]
    private Color _switchKnobDisabledColor;

    /// <summary>
    /// The getters below return the serialized fields as stored, with no fallback or validation, so
    /// an edit made to the asset in the Inspector shows on the next read.
    /// </summary>
    public Color CameraBackgroundColor => _cameraBackgroundColor;

    /// <summary>
    /// Also the default theme id: with nothing saved, ThemeUserDataSystem.Initialize sets the
    /// current config's Id as the theme.
    /// </summary>
    public string Id => _id;

    public Sprite AsyncLoadingBackgroundSprite => _asyncLoadingBackgroundSprite;

    public Color AsyncLoadingBackgroundColor => _asyncLoadingBackgroundColor;

    public AudioClip Music => _music;

    public AudioClip PlayerDeadSound => _playerDeadSound;

    public AudioClip PlayerFitSound => _playerFitSound;

    public AudioClip PlayerCoinSound => _playerCoinSound;

    public AudioClip PlayerShapeShifterSound => _playerShapeShifterSound;

    public Color FogColor => _fogColor;

    public Color SplashScreenLogoColor => _splashScreenLogoColor;

    public Sprite BackgroundSprite => _backgroundSprite;

    public Color BackgroundColor => _backgroundColor;

    public Color PopupBackgroundColor => _popupBackgroundColor;

    public Color GdprBackgroundColor => _gdprBackgroundColor;

    public Sprite ButtonSprite => _buttonSprite;

    public AudioClip ButtonSound => _buttonSound;

    public Color ButtonUpColor => _buttonUpColor;

    public Color ButtonDownColor => _buttonDownColor;

    public Color ButtonDisabledColor => _buttonDisabledColor;

    public Color AccentButtonUpColor => _accentButtonUpColor;

    public Color AccentButtonDownColor => _accentButtonDownColor;

    public Color AccentButtonDisabledColor => _accentButtonDisabledColor;

    public Color DeclineButtonUpColor => _declineButtonUpColor;

    public Color DeclineButtonDownColor => _declineButtonDownColor;

    public Color DeclineButtonDisabledColor => _declineButtonDisabledColor;

    public Color SubtleButtonUpColor => _subtleButtonUpColor;

    public Color SubtleButtonDownColor => _subtleButtonDownColor;

    public Color SubtleButtonDisabledColor => _subtleButtonDisabledColor;

    public Color ImageButtonColor => _imageButtonColor;

    public Color ImageButtonDisabledColor => _imageButtonDisabledColor;

    public TMP_FontAsset CopyFont => _copyFont;

    public Color CopyColor => _copyColor;

    public TMP_FontAsset TitleFont => _titleFont;

    public Color TitleColor => _titleColor;

    public Color PopupCopyColor => _popupCopyColor;

    public Color PopupTitleColor => _popupTitleColor;

    public Color GdprCopyColor => _gdprCopyColor;

    public Color GdprTitleColor => _gdprTitleColor;

    public Color AccentButtonTextColor => _accentButtonTextColor;

    public Color SubtleButtonTextColor => _subtleButtonTextColor;

    public Sprite ScreenBackgroundSprite => _screenBackgroundSprite;

    public Color ScreenBackgroundColor => _screenBackgroundColor;

    public Sprite ScrollbarSprite => _scrollbarSprite;

    public Color ScrollbarColor => _scrollbarColor;

    public Sprite SwitchOuterSprite => _switchOuterSprite;

    public Sprite SwitchInnerSprite => _switchInnerSprite;

    public Sprite SwitchKnobSprite => _switchKnobSprite;

    public Color SwitchOuterColor => _switchOuterColor;

    public Color SwitchInnerOnColor => _switchInnerOnColor;

    public Color SwitchInnerOffColor => _switchInnerOffColor;

    public Color SwitchKnobColor => _switchKnobColor;

    public Color SwitchOuterDisabledColor => _switchOuterDisabledColor;

    public Color SwitchInnerDisabledOnColor => _switchInnerDisabledOnColor;

    public Color SwitchInnerDisabledOffColor => _switchInnerDisabledOffColor;

    public Color SwitchKnobDisabledColor => _switchKnobDisabledColor;
}

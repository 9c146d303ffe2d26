/*
 * Read-only theme settings grouped by ConfigHeader: camera, loading screen, audio, fog, splash,
 * backgrounds, buttons, labels, screens, scrollbars and switches. The Event(EventTarget.Any)
 * attribute matches IAnyThemeConfigListener, whose OnAnyThemeConfig receives a ConfigEntity and
 * this interface, and IThemeable.OnThemeChanged takes it as well. Unique, as in Entitas, allows
 * only one such component per context.
 */
using Entitas.CodeGeneration.Attributes;
using GameKit;
using TMPro;
using UnityEngine;

[Config]
[ComponentName("ThemeConfig")]
[Unique]
[Event(EventTarget.Any)]
[ScriptableConfig]
public interface IThemeConfig
{
    [ConfigHeader("Camera")]
    Color CameraBackgroundColor { get; }

    [ConfigHeader("Theme")]
    string Id { get; }

    [ConfigHeader("Async Loading")]
    Sprite AsyncLoadingBackgroundSprite { get; }
    Color AsyncLoadingBackgroundColor { get; }

    [ConfigHeader("Music")]
    AudioClip Music { get; }

    [ConfigHeader("Player")]
    AudioClip PlayerDeadSound { get; }
    AudioClip PlayerFitSound { get; }
    AudioClip PlayerCoinSound { get; }
    AudioClip PlayerShapeShifterSound { get; }

    [ConfigHeader("Fog")]
    Color FogColor { get; }

    [ConfigHeader("Splash Screen")]
    Color SplashScreenLogoColor { get; }

    /// <summary>
    /// Three background colors, one for each UiBackgroundStyle member by name: Default, Popup and
    /// Gdpr.
    /// </summary>
    [ConfigHeader("Background")]
    Sprite BackgroundSprite { get; }
    Color BackgroundColor { get; }
    Color PopupBackgroundColor { get; }
    Color GdprBackgroundColor { get; }

    [ConfigHeader("Button")]
    Sprite ButtonSprite { get; }
    AudioClip ButtonSound { get; }
    /// <summary>
    /// Each button style gets an up, down and disabled color; Default, Accent, Decline and Subtle
    /// are covered, while UiButtonStyle.Play has none here.
    /// </summary>
    Color ButtonUpColor { get; }
    Color ButtonDownColor { get; }
    Color ButtonDisabledColor { get; }
    Color AccentButtonUpColor { get; }
    Color AccentButtonDownColor { get; }
    Color AccentButtonDisabledColor { get; }
    Color DeclineButtonUpColor { get; }
    Color DeclineButtonDownColor { get; }
    Color DeclineButtonDisabledColor { get; }
    Color SubtleButtonUpColor { get; }
    Color SubtleButtonDownColor { get; }
    Color SubtleButtonDisabledColor { get; }
    
    [ConfigHeader("Image Button")]
    Color ImageButtonColor { get; }
    Color ImageButtonDisabledColor { get; }

	/// <summary>
	/// Only Copy and Title carry a font; every other label style sets a color alone.
	/// </summary>
	[ConfigHeader("Label")]
    TMP_FontAsset CopyFont { get; }
    Color CopyColor { get; }

    TMP_FontAsset TitleFont { get; }
    Color TitleColor { get; }

    Color PopupCopyColor { get; }
	Color PopupTitleColor { get; }

    Color GdprCopyColor { get; }
	Color GdprTitleColor { get; }
	
    Color AccentButtonTextColor { get; }
	Color SubtleButtonTextColor { get; }

    [ConfigHeader("Screen")]
    Sprite ScreenBackgroundSprite { get; }
    Color ScreenBackgroundColor { get; }

    [ConfigHeader("Scroll View")]
    Sprite ScrollbarSprite { get; }
    Color ScrollbarColor { get; }

    [ConfigHeader("Switch")]
	Sprite SwitchOuterSprite { get; }
	Sprite SwitchInnerSprite { get; }
	Sprite SwitchKnobSprite { get; }
	
    Color SwitchOuterColor { get; }
    Color SwitchInnerOnColor { get; }
    Color SwitchInnerOffColor { get; }
    Color SwitchKnobColor { get; }
	
    /// <summary>
    /// The disabled colors mirror the four enabled switch colors, with the inner part again split
    /// into on and off.
    /// </summary>
    Color SwitchOuterDisabledColor { get; }
    Color SwitchInnerDisabledOnColor { get; }
    Color SwitchInnerDisabledOffColor { get; }
    Color SwitchKnobDisabledColor { get; }
}

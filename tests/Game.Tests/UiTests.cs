/*
 * Tests of UI widgets in a running app: themed colors of buttons, switches, screens and labels,
 * and input gated by the enabled state of a widget and its ancestors. They also cover label links,
 * retheming when the theme config is replaced, pooled and unpooled views, and the async loading
 * indicator. xUnit creates a new instance for each test, so the constructor writes prefab S into
 * Resources before every one. Several tests redirect Console output to find the PlayOneShot and
 * OpenURL lines printed by the engine host, and restore it in finally.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiTests
{
    // A screen with a back image button and a label with a link: no prefab in src/Resources has them.
    public UiTests() => File.WriteAllText(Path.Combine(System.AppContext.BaseDirectory, "Resources", "S.prefab"),
        ("{'name':'S','components':[{'type':'RectTransform'},{'type':'UnityView'},{'type':'UiElement'},{'type':'UiScreen','Background':{'ref':'G'},'BackButton':{'ref':'B'}}],'children':[" +
         "{'name':'G','components':[{'type':'UiElement'},{'type':'Image'},{'type':'UiBackground','_isThemeable':false}]}," +
         "{'name':'B','components':[{'type':'UiElement'},{'type':'Image'},{'type':'UiImage','Image':{'ref':'B'}},{'type':'UiImageButton','Icon':{'ref':'B'}}]}," +
         "{'name':'L','components':[{'type':'UiElement'},{'type':'TextMeshProUGUI','_text':'a<link=https://x.y>bc</link>'},{'type':'UiLabel','Label':{'ref':'L'},'_isLocalizable':false}," +
         "{'type':'OnPointerClickHandler'},{'type':'UiLabelLink','OnPointerClickHandler':{'ref':'L'},'UiLabel':{'ref':'L'}}]}]}").Replace('\'', '"'));

    /// <summary>
    /// Returns the color of the Graphic on the object found at path.
    /// </summary>
    static Color Col(string path) => EngineHost.Find(path).GetComponent<Graphic>().color;

    [Fact]
    public void ButtonSoundsClicksAndFollowsEnabledHierarchy()
    {
        // A DE start shows GdprPopup, which provides the OptIn button used below.
        var c = App.Start("DE");
        var t = c.config.theme;
        var log = new StringWriter();
        var o = Console.Out;
        Console.SetOut(log);
        try
        {
            const string p = "AppSceneRoot/AppCanvas/GdprPopup/OptInButton";
            var b = EngineHost.Find(p);
            Assert.Equal(t.AccentButtonUpColor, Col(p));
            // Adding a UiElement makes the popup part of the enable hierarchy; disabling it must
            // recolor the child button as disabled.
            var parent = EngineHost.Find("AppSceneRoot/AppCanvas/GdprPopup").AddComponent<UiElement>();
            parent.IsEnabled = false;
            Assert.Equal(t.AccentButtonDisabledColor, Col(p));
            // Pressing and clicking while an ancestor is disabled plays no sound and leaves
            // consent at RequiresUserInput.
            EngineHost.PointerDown(b);
            App.Click(p);
            Assert.DoesNotContain("PlayOneShot", log.ToString());
            Assert.Equal(GdprConsent.RequiresUserInput, c.app.gdpr.Value);

            parent.IsEnabled = true;
            Assert.Equal(t.AccentButtonUpColor, Col(p));
            // two levels up: the popup passes it on
            var top = EngineHost.Find("AppSceneRoot/AppCanvas").AddComponent<UiElement>();
            top.IsEnabled = false;
            Assert.Equal(t.AccentButtonDisabledColor, Col(p));
            top.IsEnabled = true;
            Assert.Equal(t.AccentButtonUpColor, Col(p));
            // Press shows the down color and release restores the up color.
            EngineHost.PointerDown(b);
            Assert.Equal(t.AccentButtonDownColor, Col(p));
            EngineHost.PointerUp(b);
            Assert.Equal(t.AccentButtonUpColor, Col(p));
            // Enabled, the click plays the button sound at volume 1 and sets consent to OptIn.
            App.Click(p);
            Assert.Contains("AudioSource.PlayOneShot: ButtonSound volume 1", log.ToString());
            Assert.Equal(GdprConsent.OptIn, c.app.gdpr.Value);
        }
        finally { Console.SetOut(o); }
    }

    [Fact]
    public void SwitchTogglesOnClickOrPressThenExit()
    {
        var c = App.Start();
        var t = c.config.theme;
        // Opens the opt-out popup on the game canvas to get a live ShareDataSwitch.
        c.CreateGameCanvasView("GdprOptOutPopup");
        EngineHost.RunFrame();
        var g = EngineHost.Find("GameSceneRoot/GameCanvas/GdprOptOutPopup/ShareDataSwitch");
        var s = g.GetComponent<UiSwitch>();
        var n = 0;
        // n counts toggle events; three are expected by the end.
        s.AddToggleListener(_ => n++);

        // The switch starts toggled on and one click turns it off. Fifteen frames let the knob
        // reach ToggleOffPosition and the inner part take the off color.
        EngineHost.Click(g);
        EngineHost.RunFrames(15);
        Assert.False(s.IsToggled);
        Assert.Equal(s.ToggleOffPosition, s.Knob.GetComponent<RectTransform>().anchoredPosition);
        Assert.Equal(t.SwitchInnerOffColor, s.Inner.Color);
        // Press then exit toggles once; the second exit adds no toggle.
        EngineHost.PointerDown(g);
        EngineHost.PointerExit(g);
        EngineHost.PointerExit(g);
        Assert.True(s.IsToggled);
        // Press, click and exit together count as a single toggle, bringing n to 3.
        EngineHost.PointerDown(g);
        EngineHost.Click(g);
        EngineHost.PointerExit(g);
        Assert.False(s.IsToggled);
        Assert.Equal(3, n);

        // Frames let the last animation finish before the disabled state is checked.
        EngineHost.RunFrames(15);
        // A disabled switch ignores clicks and shows the disabled outer color and the disabled off
        // inner color.
        s.IsEnabled = false;
        EngineHost.Click(g);
        Assert.False(s.IsToggled);
        Assert.Equal(t.SwitchOuterDisabledColor, s.Outer.Color);
        Assert.Equal(t.SwitchInnerDisabledOffColor, s.Inner.Color);
    }

    [Fact]
    public void ScreenClosesByImageButtonAndLabelOpensLink()
    {
        var c = App.Start();
        var t = c.config.theme;
        var log = new StringWriter();
        var o = Console.Out;
        Console.SetOut(log);
        try
        {
            var e = c.CreateGameCanvasView("S");
            EngineHost.RunFrame();
            const string s = "GameSceneRoot/GameCanvas/S/";
            var v = e.view.Value.gameObject;
            var l = EngineHost.Find(s + "L");
            // Of these two clicks at x 0.5 and 2.5, only one opens the link URL. With
            // UseTextAsLink set, the same click opens the linked text bc instead.
            Input.mousePosition = new Vector3(0.5f, 0, 0);
            EngineHost.Click(l);
            Input.mousePosition = new Vector3(2.5f, 0, 0);
            EngineHost.Click(l);
            l.GetComponent<UiLabelLink>().UseTextAsLink = true;
            EngineHost.Click(l);
            // Only OpenURL lines are kept, trimmed so line endings do not affect the comparison.
            Assert.Equal(new[] { "Application.OpenURL: https://x.y", "Application.OpenURL: bc" },
                log.ToString().Split('\n').Where(x => x.Contains("OpenURL")).Select(x => x.Trim()));

            Assert.Equal(t.ScreenBackgroundColor, Col(s + "G"));
            Assert.Equal(t.ImageButtonColor, Col(s + "B"));
            var b = EngineHost.Find(s + "B").GetComponent<UiImageButton>();
            // While disabled, the back button shows its disabled color and a press plus click
            // neither closes the screen nor plays a sound.
            b.IsEnabled = false;
            Assert.Equal(t.ImageButtonDisabledColor, Col(s + "B"));
            EngineHost.PointerDown(b.gameObject);
            App.Click(s + "B");
            Assert.True(e.isEnabled);
            Assert.DoesNotContain("PlayOneShot", log.ToString());
            b.IsEnabled = true;
            EngineHost.PointerDown(b.gameObject);
            // Enabled, the click disables the screen entity and destroys its view. v == null
            // relies on Unity's equality, which reports destroyed objects as null.
            App.Click(s + "B");
            Assert.False(e.isEnabled);
            Assert.True(v == null);
            Assert.Contains("PlayOneShot: ButtonSound", log.ToString());
        }
        finally
        {
            Console.SetOut(o);
            // Input.mousePosition is static, so it is reset for later tests.
            Input.mousePosition = default;
        }
    }

    [Fact]
    public void ThemeChangeRethemesCameraAndWidgets()
    {
        var c = App.Start();
        c.CreateGameCanvasView("GdprOptOutPopup");
        c.CreateGameCanvasView("S");
        EngineHost.RunFrame();
        const string p = "GameSceneRoot/GameCanvas/GdprOptOutPopup/";
        var save = EngineHost.Find(p + "SaveButton");
        // SaveButton is inactive during the theme change; after reactivation it must still show
        // the new theme's AccentButtonUpColor.
        save.SetActive(false);
        // A fresh ScriptableThemeConfig with default values replaces the current theme.
        var t = ScriptableObject.CreateInstance<ScriptableThemeConfig>();
        c.config.ReplaceThemeConfig(t);
        EngineHost.RunFrame();
        save.SetActive(true);
        Assert.Equal(t.CameraBackgroundColor, EngineHost.Find("Main Camera").GetComponent<Camera>().backgroundColor);
        Assert.Equal(t.AccentButtonUpColor, Col(p + "SaveButton"));
        Assert.Equal(t.PopupTitleColor, EngineHost.Find(p + "Title").GetComponent<UiLabel>().Color);
        Assert.Equal(t.SwitchOuterColor, Col(p + "ShareDataSwitch/Outer"));
        Assert.Equal(t.ScreenBackgroundColor, Col("GameSceneRoot/GameCanvas/S/G"));
        Assert.Equal(t.ImageButtonColor, Col("GameSceneRoot/GameCanvas/S/B"));

        // the camera's listener goes with it
        var listeners = c.config.GetGroup(ConfigMatcher.AnyThemeConfigListener);
        var n = listeners.count;
        UnityEngine.Object.Destroy(EngineHost.Find("Main Camera"));
        EngineHost.RunFrame();
        // Destroying the camera removes exactly one theme listener after a frame.
        Assert.Equal(n - 1, listeners.count);
    }

    [Fact]
    public void ViewsFromResourcesCloseByEntityAndPooledOnesAreReused()
    {
        var c = App.Start();
        // The true argument makes a view pooled, as the reuse below shows; the first view is not
        // pooled.
        var e = c.CreateGameCanvasView("SplashScreen");
        var p = c.CreateAppCanvasView("SplashScreen", true);
        EngineHost.RunFrame();
        var v = e.view.Value.gameObject;
        var pv = p.view.Value.gameObject;
        Assert.Same(EngineHost.Find("GameSceneRoot/GameCanvas/SplashScreen"), v);
        e.isDestroyed = true;
        p.isDestroyed = true;
        EngineHost.RunFrame();
        // The unpooled view is destroyed, while the pooled one is kept and only deactivated.
        Assert.True(v == null);
        Assert.False(pv == null || pv.activeSelf);

        // Requesting a pooled view again returns the same object, reactivated and reparented to
        // the game canvas.
        var q = c.CreateGameCanvasView("SplashScreen", true);
        EngineHost.RunFrame();
        Assert.Same(pv, q.view.Value.gameObject);
        Assert.True(pv.activeSelf);
        Assert.Same(EngineHost.Find("GameSceneRoot/GameCanvas"), pv.transform.parent.gameObject);
    }

    [Fact]
    public void LoadingIndicatorFollowsAsyncLoading()
    {
        var c = App.Start();
        const string p = "AppSceneRoot/AppCanvas/AsyncLoading";
        // Setting and clearing the flag within one frame creates no indicator.
        c.app.isAsyncLoading = true;
        c.app.isAsyncLoading = false;
        EngineHost.RunFrame();
        Assert.Null(EngineHost.Find(p));

        // The indicator is created once the flag is set at a frame, then only deactivated and
        // reactivated, keeping the same object.
        c.app.isAsyncLoading = true;
        EngineHost.RunFrame();
        var v = EngineHost.Find(p);
        Assert.True(v.activeSelf);
        c.app.isAsyncLoading = false;
        EngineHost.RunFrame();
        Assert.False(v.activeSelf);
        c.app.isAsyncLoading = true;
        EngineHost.RunFrame();
        Assert.Same(v, EngineHost.Find(p));
        Assert.True(v.activeSelf);
    }
}

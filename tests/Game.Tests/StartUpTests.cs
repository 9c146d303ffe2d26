/*
 * Tests of start-up: the state after a plain start, and scene preloading while a DE consent popup
 * holds the app back. They also cover the mean progress reported by PreloadScenesSystem, the two
 * flags AppInitializedSystem waits for, and settings kept across App.Restart. The class implements
 * ISceneConfig itself so one test can hand it to the config context.
 */
using UnityEngine;
using Xunit;

public class StartUpTests : ISceneConfig
{
    /// <summary>
    /// Read through SetSceneConfig in PreloadingReportsTheMeanProgressOfItsScenes; indices 1 and 2
    /// are the two scenes registered there.
    /// </summary>
    public int StartIndex => 1;
    public int EndIndex => 2;

    [Fact]
    public void StartsToTheMainMenu()
    {
        var contexts = App.Start();

        Assert.True(contexts.app.isAppInitialized);
        // The app scene root is inactive once the main menu is the top modal view.
        Assert.False(EngineHost.Find("AppSceneRoot").activeSelf);
        Assert.Equal("MainMenu", contexts.game.topModalEntity.view.Value.name);
        // not affected by GDPR: no popup, consent given
        Assert.Null(EngineHost.Find("AppSceneRoot/AppCanvas/GdprPopup"));
        Assert.Equal(GdprConsent.OptIn, contexts.app.gdpr.Value);
    }

    [Fact]
    public void PreloadsTheGameSceneHiddenUntilTheGameStarts()
    {
        // the consent popup holds the app back
        var c = App.Start("DE");
        // Preloading completes even while consent is pending: progress is exactly 1, yet the game
        // root stays inactive.
        Assert.True(c.app.areAllScenesPreloaded);
        Assert.False(c.app.isPreloading);
        Assert.Equal(1f, c.app.progress.Value);
        var root = EngineHost.Find("GameSceneRoot");
        Assert.False(root.activeSelf);

        c.app.ReplaceGdpr(GdprConsent.OptIn);
        // Three frames after consent are needed before the game root becomes active.
        EngineHost.RunFrames(3);
        Assert.True(root.activeSelf);
    }

    [Fact]
    public void PreloadingReportsTheMeanProgressOfItsScenes()
    {
        // Resetting the host and registering two empty scenes makes progress depend on these two
        // alone.
        EngineHost.Reset();
        EngineHost.RegisterScene(1, "A", () => { });
        EngineHost.RegisterScene(2, "B", () => { });
        var c = new Contexts();
        c.config.SetSceneConfig(this);
        var s = new PreloadScenesSystem(c);
        s.Initialize();
        EngineHost.RunFrame();
        s.Execute();
        // 0.9 is the mean over both scenes after one frame; being below 1, it leaves
        // areAllScenesPreloaded false.
        Assert.Equal(0.9f, c.app.progress.Value);
        Assert.False(c.app.areAllScenesPreloaded);
    }

    [Fact]
    public void AppInitializesOnlyOnceServicesAndScenesAreDone()
    {
        var c = new Contexts();
        var s = new AppInitializedSystem(c);
        c.app.areAllServicesInitialized = true;
        // The services flag alone does not initialize the app; the scenes flag is also required.
        s.Execute();
        Assert.False(c.app.isAppInitialized);
        c.app.areAllScenesPreloaded = true;
        s.Execute();
        Assert.True(c.app.isAppInitialized);
    }

    [Fact]
    public void KeepsUserDataAcrossStarts()
    {
        var c = App.Start();
        App.ClickSetting("VibrationButton");
        App.ClickSetting("SoundButton");
        c.app.ReplaceLanguage("German");
        EngineHost.RunFrame();

        // Restart must keep the vibration, sound and language changes made above.
        c = App.Restart();
        Assert.False(c.app.isVibrationEnabled);
        Assert.True(c.audio.isMuted);
        Assert.Equal("German", c.app.language.Value);
    }
}

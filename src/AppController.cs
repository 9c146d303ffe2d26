using System.Threading;
using UnityEngine;

/// <summary>
/// Puts the configs and services in place, then runs the app systems for AppControllerBehaviour.
/// </summary>
public class AppController
{
    public static ITimeProvider TimeProvider;
    public static ITracker Tracker;
    public static IAdProvider AdProvider;

    /// <summary>
    /// Every theme the app was given, so a stored theme id can be turned back into its config.
    /// </summary>
    public static IThemeConfig[] ThemeConfigs;

    readonly Contexts _contexts;
    readonly AppSystems _appSystems;

    public AppController(Contexts contexts,
                         ISceneConfig sceneConfig,
                         IAppConfig appConfig,
                         IGameConfig gameConfig,
                         IViewConfig viewConfig,
                         IThemeConfig[] themeConfigs,
                         IServiceConfig serviceConfig,
                         Camera mainCamera,
                         IView appCanvas,
                         AudioSource audioSource,
                         Thread mainThread,
                         int appSeed,
                         int viewSeed,
                         ITimeProvider timeProvider)
    {
        _contexts = contexts;

        TimeProvider = timeProvider;
        Tracker = new TenjinTracker(serviceConfig);
        AdProvider = new MaxAdProvider(serviceConfig);
        ThemeConfigs = themeConfigs;

        // The first theme is the current one until ThemeUserDataSystem restores a saved one.
        var theme = themeConfigs[0];
        contexts.config.SetAppConfig(appConfig);
        contexts.config.SetGameConfig(gameConfig);
        contexts.config.SetSceneConfig(sceneConfig);
        contexts.config.SetServiceConfig(serviceConfig);
        contexts.config.SetThemeConfig(theme);
        contexts.config.SetViewConfig(viewConfig);

        contexts.audio.SetAudioSource(audioSource);
        contexts.audio.SetMusic(theme.Music);
        contexts.app.SetMainCamera(mainCamera);

        // create the app canvas
        var appCanvasEntity = contexts.game.CreateEntity();
        appCanvasEntity.isAppCanvas = true;
        appCanvasEntity.AddView(appCanvas);

        RandomService.App = new RandomService(appSeed);
        RandomService.View = new RandomService(viewSeed);

        LocaleService.Instance = new LocaleService();
        contexts.app.isUserAffectedByGdpr = LocaleService.Instance.NeedsGdprConsent(LocaleService.Instance.CountryCode());

        GameServices.Initialize(contexts);

        _appSystems = new AppSystems(contexts, mainThread);
    }

    public void Initialize()
    {
        _appSystems.Initialize();
    }

    /// <summary>
    /// Cleanup follows every execution, so entities flagged Destroyed are gone by the next frame.
    /// </summary>
    public void Execute()
    {
        _appSystems.Execute();
        _appSystems.Cleanup();
    }

    public void Pause()
    {
        _contexts.app.isAppPaused = true;
    }

    public void Resume()
    {
        _contexts.app.isAppPaused = false;
    }

    public void TearDown()
    {
        _appSystems.TearDown();
    }
}

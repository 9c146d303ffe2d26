using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program as the example does, on fresh shared state: new contexts, an empty scene
/// and, unless the data is kept, empty PlayerPrefs.
/// </summary>
static class App
{
    static readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests-data");

    public static Contexts Start(string country = "US", SystemLanguage language = SystemLanguage.English, bool keepData = false)
    {
        if (!keepData && Directory.Exists(DataPath)) Directory.Delete(DataPath, true);
        Application.persistentDataPath = DataPath;
        Application.systemLanguage = language;
        EngineHost.DeviceCountry = country;
        EngineHost.Reset();
        Contexts.sharedInstance = new Contexts();
        Program.StartApp();
        EngineHost.RunFrames(30);
        // Once consent is known, start-up may still wait for FB.Init's worker thread.
        var app = Contexts.sharedInstance.app;
        System.Threading.SpinWait.SpinUntil(() => !app.hasContinueWithGdprConsent || app.isAppInitialized || Frame(), 2000);
        return Contexts.sharedInstance;
    }

    static bool Frame()
    {
        EngineHost.RunFrame();
        return false;
    }

    /// <summary>
    /// Quits (which saves the user data) and starts again with the same data.
    /// </summary>
    public static Contexts Restart(string country = "US")
    {
        EngineHost.Quit();
        return Start(country, keepData: true);
    }

    public const string Menu = "GameSceneRoot/GameCanvas/MainMenu", Settings = "GameSceneRoot/GameCanvas/SettingsScreen";

    public static void Click(string path, int frames = 5)
    {
        var target = EngineHost.Find(path);
        Xunit.Assert.True(target != null, "no object at " + path);
        EngineHost.Click(target);
        EngineHost.RunFrames(frames);
    }

    public static string Text(string path) => EngineHost.Find(path).GetComponent<TMPro.TextMeshProUGUI>().text;

    /// <summary>
    /// Clicks a button of the settings screen, opened from the main menu unless it is open.
    /// </summary>
    public static void ClickSetting(string button)
    {
        if (EngineHost.Find(Settings) == null) Click(Menu + "/SettingsButton");
        Click(Settings + "/" + button);
    }
}

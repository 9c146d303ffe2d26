using System;
using System.IO;
using TMPro;
using UnityEngine;

/// <summary>
/// Does the engine's part: builds what the two scenes would hold, runs frames and reads commands
/// from standard input. Arguments: --country CODE, --language NAME (a UnityEngine.SystemLanguage),
/// --data FOLDER (where PlayerPrefs are kept).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--country": EngineHost.DeviceCountry = args[i + 1]; break;
                case "--language": Application.systemLanguage = Enum.Parse<SystemLanguage>(args[i + 1]); break;
                case "--data": Application.persistentDataPath = Path.GetFullPath(args[i + 1]); break;
            }
        }

        StartApp();
        EngineHost.RunFrames(30);
        PrintTree();

        Console.WriteLine("Commands: frames N | click PATH | pause | resume | tree | quit");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var parts = line.Trim().Split(' ', 2);
            switch (parts[0])
            {
                case "frames": EngineHost.RunFrames(parts.Length > 1 ? int.Parse(parts[1]) : 1); break;
                case "click":
                    var target = EngineHost.Find(parts.Length > 1 ? parts[1] : "");
                    if (target == null) Console.WriteLine("No such object");
                    else { EngineHost.Click(target); EngineHost.RunFrames(30); }
                    break;
                case "pause": EngineHost.ApplicationPause(true); break;
                case "resume": EngineHost.ApplicationPause(false); break;
                case "tree": PrintTree(); break;
                case "quit": EngineHost.Quit(); return;
                case "": break;
                default: Console.WriteLine("Unknown command"); break;
            }
        }
        EngineHost.Quit();
    }

    /// <summary>
    /// Registers the game scene and creates the app scene, which then loads the game scene.
    /// </summary>
    public static void StartApp()
    {
        EngineHost.RegisterScene(1, "Game", CreateGameScene);
        CreateAppScene();
    }

    /// <summary>
    /// Build index 0. The controller's object is made first, so AppControllerBehaviour starts
    /// before AppSceneRoot, as the project's script order has it; objects are filled while inactive
    /// and then activated, as a scene's serialized fields are there before Awake.
    /// </summary>
    static void CreateAppScene()
    {
        var controllerObject = new GameObject("AppController");
        controllerObject.SetActive(false);
        var controller = controllerObject.AddComponent<AppControllerBehaviour>();

        var cameraObject = new GameObject("Main Camera");
        cameraObject.SetActive(false);
        var camera = cameraObject.AddComponent<Camera>();
        cameraObject.AddComponent<ThemeCamera>();
        var audioSource = new GameObject("Audio").AddComponent<AudioSource>();

        var root = new GameObject("AppSceneRoot");
        root.SetActive(false);
        root.AddComponent<AppSceneRoot>();
        var canvas = new GameObject("AppCanvas");
        canvas.transform.SetParent(root.transform);
        var canvasView = canvas.AddComponent<UnityView>();

        controller.SceneConfig = Resources.Load<ScriptableSceneConfig>("Config/SceneConfig");
        controller.AppConfig = Resources.Load<ScriptableAppConfig>("Config/AppConfig");
        controller.GameConfig = Resources.Load<ScriptableGameConfig>("Config/GameConfig");
        controller.ViewConfig = Resources.Load<ScriptableViewConfig>("Config/ViewConfig");
        controller.ThemeConfigs = new[] { Resources.Load<ScriptableThemeConfig>("Config/Theme") };
        controller.ServiceConfig = Resources.Load<ScriptableServiceConfig>("Config/ServiceConfig");
        controller.mainCamera = camera;
        controller.AppCanvas = canvasView;
        controller.AudioSource = audioSource;

        controllerObject.SetActive(true);
        cameraObject.SetActive(true);
        root.SetActive(true);
    }

    /// <summary>
    /// Build index 1, loaded by the app while it preloads its scenes.
    /// </summary>
    static void CreateGameScene()
    {
        var root = new GameObject("GameSceneRoot");
        root.SetActive(false);
        root.AddComponent<GameSceneRoot>();
        var canvas = new GameObject("GameCanvas");
        canvas.transform.SetParent(root.transform);
        var canvasView = canvas.AddComponent<UnityView>();

        var controllerObject = new GameObject("GameController");
        controllerObject.SetActive(false);
        controllerObject.AddComponent<GameControllerBehaviour>().GameCanvas = canvasView;

        root.SetActive(true);
        controllerObject.SetActive(true);
    }

    static void PrintTree()
    {
        foreach (var root in EngineHost.RootObjects)
        {
            PrintObject(root.transform, "");
        }
    }

    static void PrintObject(Transform transform, string indent)
    {
        var gameObject = transform.gameObject;
        var text = gameObject.GetComponent<TextMeshProUGUI>();
        Console.WriteLine(indent + gameObject.name
                          + (gameObject.activeSelf ? "" : " (inactive)")
                          + (text != null && !string.IsNullOrEmpty(text.text) ? ": \"" + text.text + "\"" : ""));
        for (int i = 0; i < transform.childCount; i++)
        {
            PrintObject(transform.GetChild(i), indent + "  ");
        }
    }
}

/*
 * Unity entry point that builds one AppController in Awake from the configs and scene objects
 * assigned in the inspector, then forwards Unity's lifecycle callbacks to it. Start calls
 * Initialize, each Update calls Execute, pause and resume are passed on, and quitting calls
 * TearDown. Awake must run before the other callbacks, since they all use _appController.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DesperateDevs.Logging;

public class AppControllerBehaviour : MonoBehaviour
{   
    static readonly DesperateDevs.Logging.Logger _logger = fabl.GetLogger(typeof(AppControllerBehaviour).FullName);

    public ScriptableSceneConfig  SceneConfig;
    public ScriptableAppConfig    AppConfig;
    public ScriptableGameConfig   GameConfig;
    public ScriptableViewConfig   ViewConfig;
    public ScriptableThemeConfig[] ThemeConfigs;
    public ScriptableServiceConfig ServiceConfig;
    public Camera                 mainCamera;
    public UnityView                    AppCanvas;
    public AudioSource            AudioSource;

    AppController _appController;

    void Awake()
    {
        Application.targetFrameRate = AppConfig.TargetFrameRate;

        // Seeded from the millisecond part of the current UTC time; this one generator gives the
        // Unity random seed and then the two integers passed to AppController, drawn in that
        // order.
        System.Random systemRandom = new System.Random(DateTime.UtcNow.Millisecond);

        UnityEngine.Random.InitState(systemRandom.Next());

        _appController = new AppController(Contexts.sharedInstance,
                                           SceneConfig,
                                           AppConfig,
                                           GameConfig,
                                           ViewConfig,
                                           ThemeConfigs,
                                           ServiceConfig,
                                           mainCamera,
                                           AppCanvas.GetComponent<IView>(),
                                           AudioSource,
                                           System.Threading.Thread.CurrentThread,
                                           systemRandom.Next(),
                                           systemRandom.Next(),
                                           new UnityTimeProvider());
    }

    void Start()
    {
        _appController.Initialize();
    }

    void Update()
    {
        _appController.Execute();
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if(pauseStatus)
        {
            _appController.Pause();
            // One extra Execute right after Pause lets the systems act on the paused state now
            // rather than on a later Update.
            _appController.Execute();
        }
        else
        {
            _appController.Resume();
        }
    }

    void OnApplicationQuit()
    {
        _appController.TearDown();
    }
}

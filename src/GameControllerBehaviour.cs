/*
 * Unity entry point that subscribes to the app-initialized event and, when it fires, sets up
 * DOTween and creates and initializes the game controller. From then on it forwards each frame's
 * Update to the controller.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class GameControllerBehaviour : MonoBehaviour, IAnyAppInitializedListener
{
  public UnityView GameCanvas;

  Contexts _contexts;
  GameController _gameController;

  void Awake()
  {
    _contexts = Contexts.sharedInstance;

    _contexts.app.CreateEntity().AddAnyAppInitializedListener(this);
  }

  void Start()
  {
    // The build index of the scene to activate comes from the scene config.
    SceneManager.SetActiveScene(SceneManager.GetSceneByBuildIndex(_contexts.config.scene.StartIndex));
  }

  public void OnAnyAppInitialized(AppEntity entity)
  {
    DOTween.Init();

    _gameController = new GameController(Contexts.sharedInstance, GameCanvas.GetComponent<IView>());
    _gameController.Initialize();
  }

  void Update()
    {
      // The controller stays null until OnAnyAppInitialized runs, so frames before that do
      // nothing.
      _gameController?.Execute();
    }
}

/// <summary>
/// Scene root that activates its GameObject and opens the main menu as a modal canvas view once the
/// game reports it is initialized.
/// </summary>
public class GameSceneRoot : SceneRootBehaviour, IAnyGameInitializedListener
{
  Contexts _contexts;

  protected override void Awake()
  {
    base.Awake();

    _contexts = Contexts.sharedInstance;
    _contexts.app.CreateEntity().AddAnyGameInitializedListener(this);
  }

  public void OnAnyGameInitialized(AppEntity entity)
  {
    gameObject.SetActive(true);
    _contexts.CreateGameCanvasView("MainMenu", true).isModal = true;
  }
}

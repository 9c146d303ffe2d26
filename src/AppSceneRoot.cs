/*
 * Scene root that shows the splash screen, adds the GDPR popup when consent still needs user
 * input, and deactivates its own GameObject once the app reports it is initialized.
 */
using Entitas;

public class AppSceneRoot : SceneRootBehaviour, IAnyAppInitializedListener
{
    Contexts _contexts;

    protected override void Awake()
    {
        base.Awake();

        _contexts = Contexts.sharedInstance;

        var appEntity = _contexts.app.CreateEntity();
        appEntity.AddAnyAppInitializedListener(this);
    }

    void Start()
    {
        _contexts.CreateAppCanvasView("SplashScreen");
        if(_contexts.app.isUserAffectedByGdpr && _contexts.app.gdpr.Value == GdprConsent.RequiresUserInput)
        {
            _contexts.CreateAppCanvasView("GdprPopup");
        }
    }

    public void OnAnyAppInitialized(AppEntity entity)
    {
        gameObject.SetActive(false);
    }
}

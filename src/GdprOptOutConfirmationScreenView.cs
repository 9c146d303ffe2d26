/// <summary>
/// Confirmation step for opting out: Confirm sets consent to OptOut and opens the restart view, and
/// Go Back only destroys this view's linked entity.
/// </summary>
public class GdprOptOutConfirmationScreenView : UnityView
{
    public UiButton GoBackButton;
    public UiButton ConfirmButton;

    void Awake()
    {
        GoBackButton.AddClickListener(Close);
        ConfirmButton.AddClickListener(Confirm);
    }

    void Confirm(UiButton button)
    {
        var contexts = Contexts.sharedInstance;
        contexts.app.ReplaceGdpr(GdprConsent.OptOut);

        contexts.CreateGameCanvasView("GdprRestartGame");
    }

    void Close(UiButton button)
    {
        _linkedEntity.isDestroyed = true;
    }
}

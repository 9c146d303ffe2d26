/// <summary>
/// Popup for changing data-sharing consent. Link sets the switch on unless the current consent is
/// OptOut, and keeps that starting state. On Save, an unchanged switch just closes the popup by
/// destroying its linked entity. If the switch was turned on, consent becomes OptIn and the restart
/// view opens. If it was turned off, consent is left as is and the opt-out confirmation screen
/// opens, which records OptOut itself. Delete asks for the advertising identifier and then opens a
/// mail draft with a URI-escaped subject and a body holding that identifier and the product name.
/// Cancel only closes the popup.
/// </summary>
public class GdprOptOutPopup : UnityView
{
    public UiSwitch ShareDataSwitch;
    public UiButton DeleteButton;
    public UiButton SaveButton;
    public UiButton CancelButton;

    bool _initialShareDataState;

    void Awake()
    {
        DeleteButton.AddClickListener(button => UnityEngine.Application.RequestAdvertisingIdentifierAsync(CreateEmail));

        SaveButton.AddClickListener(button =>
        {
            if (ShareDataSwitch.IsToggled == _initialShareDataState)
            {
                _linkedEntity.isDestroyed = true;
                return;
            }

            if (ShareDataSwitch.IsToggled) Contexts.sharedInstance.app.ReplaceGdpr(GdprConsent.OptIn);
            Contexts.sharedInstance.CreateGameCanvasView(ShareDataSwitch.IsToggled ? "GdprRestartGame" : "GdprOptOutConfirmationScreen");
        });

        CancelButton.AddClickListener(button => _linkedEntity.isDestroyed = true);
    }

    public override void Link(Contexts contexts, GameEntity entity)
    {
        base.Link(contexts, entity);
        _initialShareDataState = !(contexts.app.gdpr.Value == GdprConsent.OptOut);
        ShareDataSwitch.SetIsToggled(_initialShareDataState);
    }

    void CreateEmail(string advertisingId, bool trackingEnabled, string errorMsg)
    {
        var subject = System.Uri.EscapeUriString("Delete Data Request");
        var body = System.Uri.EscapeUriString($"Hello Gardedor Team,\n\n please delete all my data.\n\nIDFA: {advertisingId}\n\nGame: {UnityEngine.Application.productName}");
        UnityEngine.Application.OpenURL($"mailto:optout@privacy.example?subject={subject}&body={body}");
    }
}

/*
 * Shows the consent text and an opt-in button. When the continue decision is set, it asks for its
 * own game entity to be destroyed.
 */
using UnityEngine;

public class GdprPopup : UnityView, IAnyContinueWithGdprConsentListener
{
    public UiButton OptInButton;
    public UiLabel Text;

    private AppEntity _appListener;
    
    /// <summary>
    /// Wires the button once, before any Link.
    /// </summary>
    private void Awake() => OptInButton.AddClickListener(OptIn);

    public override void Link(Contexts contexts, GameEntity entity)
    {
        base.Link(contexts, entity);
        // The localized text has the product name inserted.
        Text.Text = contexts.app.localization.value.GdprText(Application.productName);
        // Listener components live on an app entity, so this view creates one and owns it.
        _appListener = Contexts.sharedInstance.app.CreateEntity();
        _appListener.AddAnyContinueWithGdprConsentListener(this);
    }

    /// <summary>
    /// Replacing the consent lets the user-data and decision systems react. The decision's event
    /// then closes the popup.
    /// </summary>
    private static void OptIn(UiButton button) => Contexts.sharedInstance.app.ReplaceGdpr(GdprConsent.OptIn);
    private static void OptOut(UiButton button) => Contexts.sharedInstance.app.ReplaceGdpr(GdprConsent.OptOut);

    /// <summary>
    /// Fires once the decision is added, whatever its value.
    /// </summary>
    public void OnAnyContinueWithGdprConsent(AppEntity entity, bool value) => 
        _linkedEntity.isDestroyed = true;

    public override void OnDestroyed(GameEntity entity)
    {
        base.OnDestroyed(entity);
        // Removes the listener so it outlives the view no longer.
        _appListener.Destroy();
    }
}

/// <summary>
/// The settings screen's buttons; the UiScreen beside it closes the screen by its back button.
/// </summary>
public class SettingsScreenView : UnityView
{
    /// <summary>
    /// These button fields are assigned in the Inspector; Awake attaches a listener to each of
    /// them, so each one must be set.
    /// </summary>
    public UiButton RemoveAdsButton;
    public UiButton RestorePurchasesButton;
    public UiButton SoundButton;
    public UiButton VibrationButton;
    public UiButton RateButton;
    public UiButton GdprOptOutButton;

    void Awake()
    {
        var contexts = Contexts.sharedInstance;
        // A NoAdsIapProduct is created on each click only to read the Id passed to BuyProduct.
        RemoveAdsButton.AddClickListener(button => IapService.Instance.BuyProduct(new NoAdsIapProduct().Id));
        RestorePurchasesButton.AddClickListener(button => IapService.Instance.RestorePurchases());
        SoundButton.AddClickListener(button => contexts.audio.isMuted = !contexts.audio.isMuted);
        // TapticFeedbackSystem checks isVibrationEnabled on each haptic request, so the toggle
        // applies from the next request on.
        VibrationButton.AddClickListener(button => contexts.app.isVibrationEnabled = !contexts.app.isVibrationEnabled);
        RateButton.AddClickListener(button => AppRating.Rate());
        GdprOptOutButton.AddClickListener(button => contexts.CreateGameCanvasView(Res.GdprOptOutPopup));
    }
}

/// <summary>
/// Sends each tracked call to Tenjin under its TrackingEvents name. A Tenjin event carries at most
/// one value and no named parameters, so triggers are not sent; the interstitial count and the
/// session duration go as the event value.
/// </summary>
public sealed class TenjinTracker : ITracker
{
    private readonly BaseTenjin _tenjin;

    public TenjinTracker(IServiceConfig config) => _tenjin = Tenjin.getInstance(config.TenjinApiKey);

    public void TrackInterstitials10() => _tenjin.SendEvent(TrackingEvents.INTERSTITIALS_10);

    public void TrackInterstitials25() => _tenjin.SendEvent(TrackingEvents.INTERSTITIALS_25);

    public void TrackInterstitials100() => _tenjin.SendEvent(TrackingEvents.INTERSTITIALS_100);

    public void TrackInterstitialShow(string trigger, int total) =>
        _tenjin.SendEvent(TrackingEvents.INTERSTITIAL_SHOW, total.ToString());

    public void TrackInterstitialClick(string trigger) => _tenjin.SendEvent(TrackingEvents.INTERSTITIAL_CLICK);

    public void TrackInterstitialFail(string trigger) => _tenjin.SendEvent(TrackingEvents.INTERSTITIAL_FAIL);

    public void TrackRewardedVideoShow(string trigger) => _tenjin.SendEvent(TrackingEvents.REWARDED_VIDEO_SHOW);

    public void TrackRewardedVideoComplete(string trigger) =>
        _tenjin.SendEvent(TrackingEvents.REWARDED_VIDEO_COMPLETE);

    public void TrackRewardedVideoClick(string trigger) => _tenjin.SendEvent(TrackingEvents.REWARDED_VIDEO_CLICK);

    public void TrackRewardedVideoFail(string trigger) => _tenjin.SendEvent(TrackingEvents.REWARDED_VIDEO_FAIL);

    public void TrackSessionStart() => _tenjin.SendEvent(TrackingEvents.SESSION_START);

    /// <summary>
    /// The duration, in whole seconds, is the event value.
    /// </summary>
    public void TrackSessionEnd(int duration) =>
        _tenjin.SendEvent(TrackingEvents.SESSION_END, duration.ToString());

    /// <summary>
    /// Tenjin is told the user's choice before it connects.
    /// </summary>
    public void SetGdprConsent(bool consent)
    {
        if (consent)
        {
            _tenjin.OptIn();
        }
        else
        {
            _tenjin.OptOut();
        }

        _tenjin.Connect();
    }
}

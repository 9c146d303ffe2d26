/// <summary>
/// Reporting contract: three interstitial milestone calls, interstitial and rewarded video events
/// tagged with a trigger string, session start and an end with an integer duration, and a GDPR
/// consent flag.
/// </summary>
public interface ITracker
{
    void TrackInterstitials10();
    void TrackInterstitials25();
    void TrackInterstitials100();

    void TrackInterstitialShow(string trigger, int total);
    void TrackInterstitialClick(string trigger);
    void TrackInterstitialFail(string trigger);

    void TrackRewardedVideoShow(string trigger);
    void TrackRewardedVideoComplete(string trigger);
    void TrackRewardedVideoClick(string trigger);
    void TrackRewardedVideoFail(string trigger);

	void TrackSessionStart();
	void TrackSessionEnd(int duration);

    void SetGdprConsent(bool consent);
}

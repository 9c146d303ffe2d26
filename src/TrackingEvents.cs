/// <summary>
/// String keys for tracked events, one for each ITracker call by name, plus DURATION, which matches
/// the duration argument of TrackSessionEnd. Values are lowercase snake case. Changing a value
/// changes the key seen by anything that reads it, so keep existing strings stable.
/// </summary>
public static class TrackingEvents
{
    public const string INTERSTITIALS_10 = "interstitials_10";
    public const string INTERSTITIALS_25 = "interstitials_25";
    public const string INTERSTITIALS_100 = "interstitials_100";

    public const string INTERSTITIAL_SHOW = "interstitial_show";
    public const string INTERSTITIAL_CLICK = "interstitial_click";
    public const string INTERSTITIAL_FAIL = "interstitial_fail";

    public const string REWARDED_VIDEO_SHOW = "rewarded_video_show";
    public const string REWARDED_VIDEO_COMPLETE = "rewarded_video_complete";
    public const string REWARDED_VIDEO_CLICK = "rewarded_video_click";
    public const string REWARDED_VIDEO_FAIL = "rewarded_video_fail";

	public const string SESSION_START = "session_start";
	public const string SESSION_END = "session_end";
	public const string DURATION = "duration";
}

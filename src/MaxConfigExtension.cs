/// <summary>
/// Extension methods returning the banner, interstitial and rewarded ad unit ids, always taken from
/// the Android values in the service config.
/// </summary>
public static class MaxConfigExtension
{
    public static string BannerAdUnitId(this IServiceConfig config)
    {
        return config.AndroidBannerAdUnitId;
    }
    
    public static string InterstitialAdUnitId(this IServiceConfig config)
    {
        return config.AndroidInterstitialAdUnitId;
    }
    
    public static string RewardedAdUnitId(this IServiceConfig config)
    {
        return config.AndroidRewardedAdUnitId;
    }
}

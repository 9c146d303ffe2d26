/*
 * Unity asset holding service settings entered in the Inspector: an iOS app id under App Rating, a
 * MAX SDK key, a banner position, ad unit ids per platform, and a Tenjin API key. Each value is
 * exposed read-only through IServiceConfig, and nothing here picks between the Android and iOS
 * ids.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "GameKit/Configs/Service Config")]
public class ScriptableServiceConfig : ScriptableObject, IServiceConfig
{
    [Header("App Rating"), SerializeField]
    private string _iosAppId;

    [Header("Max Ads"), SerializeField]
    private string _maxSdkKey;

    /// <summary>
    /// A single banner position serves both platforms.
    /// </summary>
    [SerializeField]
    private BannerPosition _bannerPosition;

    /// <summary>
    /// Android and iOS each get their own id for the banner, interstitial and rewarded formats.
    /// </summary>
    [SerializeField]
    private string _androidBannerAdUnitId;

    [SerializeField]
    private string _androidInterstitialAdUnitId;

    [SerializeField]
    private string _androidRewardedAdUnitId;

    [SerializeField]
    private string _iosInterstitialAdUnitId;

    [SerializeField]
    private string _iosRewardedAdUnitId;

    [SerializeField]
    private string _iosBannerAdUnitId;

    [Header("Tenjin"), SerializeField]
    private string _tenjinApiKey;

    public string IosAppId => _iosAppId;

    public string MaxSdkKey => _maxSdkKey;

    public BannerPosition BannerPosition => _bannerPosition;

    public string AndroidBannerAdUnitId => _androidBannerAdUnitId;

    public string AndroidInterstitialAdUnitId => _androidInterstitialAdUnitId;

    public string AndroidRewardedAdUnitId => _androidRewardedAdUnitId;

    public string IosInterstitialAdUnitId => _iosInterstitialAdUnitId;

    public string IosRewardedAdUnitId => _iosRewardedAdUnitId;

    public string IosBannerAdUnitId => _iosBannerAdUnitId;

    public string TenjinApiKey => _tenjinApiKey;
}

/*
 * Read-only service identifiers: an iOS app id for rating, an SDK key, banner placement and
 * per-platform ad unit ids for banner, interstitial and rewarded slots, and one more API key.
 */
using Entitas.CodeGeneration.Attributes;
using GameKit;

[Config]
[ComponentName("ServiceConfig")]
[Unique]
[ScriptableConfig]
public interface IServiceConfig
{
    [ConfigHeader("App Rating")]
    string IosAppId { get; }

    [ConfigHeader("Max Ads")]
	string MaxSdkKey { get; }

	/// <summary>
	/// Typed as BannerPosition, so placement can only be Top or Bottom.
	/// </summary>
	BannerPosition BannerPosition { get; }

	string AndroidBannerAdUnitId { get; }
	string AndroidInterstitialAdUnitId { get; }
	string AndroidRewardedAdUnitId { get; }

	string IosInterstitialAdUnitId { get; }
	string IosRewardedAdUnitId { get; }
	string IosBannerAdUnitId { get; }

    [ConfigHeader("Tenjin")]
    string TenjinApiKey { get; }
}

using System;

/// <summary>
/// Ads through the AppLovin MAX SDK with the ad unit ids MaxConfigExtension gives. Each ad is
/// loaded ahead and loaded again once shown or failed.
/// </summary>
public sealed class MaxAdProvider : IAdProvider
{
    private readonly string _bannerAdUnitId;
    private readonly string _interstitialAdUnitId;
    private readonly string _rewardedAdUnitId;

    private Action<bool> _onInterstitialComplete;
    private Action<bool> _onRewardedVideo;
    private Action _onRewardedVideoFailed;
    private bool _rewardReceived;

    public MaxAdProvider(IServiceConfig config)
    {
        _bannerAdUnitId = config.BannerAdUnitId();
        _interstitialAdUnitId = config.InterstitialAdUnitId();
        _rewardedAdUnitId = config.RewardedAdUnitId();

        MaxSdkCallbacks.Interstitial.OnAdHiddenEvent += adUnitId => CompleteInterstitial(true);
        MaxSdkCallbacks.Interstitial.OnAdDisplayFailedEvent += adUnitId => CompleteInterstitial(false);
        MaxSdkCallbacks.Rewarded.OnAdReceivedRewardEvent += adUnitId => _rewardReceived = true;
        MaxSdkCallbacks.Rewarded.OnAdHiddenEvent += OnRewardedAdHidden;
        MaxSdkCallbacks.Rewarded.OnAdDisplayFailedEvent += OnRewardedAdDisplayFailed;

        MaxSdk.SetSdkKey(config.MaxSdkKey);
        MaxSdk.InitializeSdk();

        var position = config.BannerPosition == BannerPosition.Top
            ? MaxSdkBase.BannerPosition.TopCenter
            : MaxSdkBase.BannerPosition.BottomCenter;
        MaxSdk.CreateBanner(_bannerAdUnitId, position);

        MaxSdk.LoadInterstitial(_interstitialAdUnitId);
        MaxSdk.LoadRewardedAd(_rewardedAdUnitId);
    }

    public void ShowBanner() => MaxSdk.ShowBanner(_bannerAdUnitId);

    public void DestroyBanner() => MaxSdk.DestroyBanner(_bannerAdUnitId);

    public void ShowInterstitial(string trigger, Action<bool> onComplete)
    {
        _onInterstitialComplete = onComplete;
        MaxSdk.ShowInterstitial(_interstitialAdUnitId);
    }

    /// <summary>
    /// onRewardedVideo gets whether the reward was earned once the ad closes; onRewardedVideoFailed
    /// runs when the ad could not be shown.
    /// </summary>
    public void ShowRewardedVideo(string trigger, Action<bool> onRewardedVideo, Action onRewardedVideoFailed)
    {
        _onRewardedVideo = onRewardedVideo;
        _onRewardedVideoFailed = onRewardedVideoFailed;
        _rewardReceived = false;
        MaxSdk.ShowRewardedAd(_rewardedAdUnitId);
    }

    /// <summary>
    /// MAX follows the app's pause by itself, so there is nothing to pass on.
    /// </summary>
    public void OnApplicationPause(bool pauseStatus)
    {
    }

    // The SDK's events are static and reach every provider; only the one that showed the ad holds
    // a callback.
    private void CompleteInterstitial(bool shown)
    {
        var onComplete = _onInterstitialComplete;
        if (onComplete == null) return;

        _onInterstitialComplete = null;
        MaxSdk.LoadInterstitial(_interstitialAdUnitId);
        onComplete(shown);
    }

    private void OnRewardedAdHidden(string adUnitId)
    {
        var onRewardedVideo = _onRewardedVideo;
        if (onRewardedVideo == null) return;

        _onRewardedVideo = null;
        _onRewardedVideoFailed = null;
        MaxSdk.LoadRewardedAd(_rewardedAdUnitId);
        onRewardedVideo(_rewardReceived);
    }

    private void OnRewardedAdDisplayFailed(string adUnitId)
    {
        var onRewardedVideoFailed = _onRewardedVideoFailed;
        if (onRewardedVideoFailed == null) return;

        _onRewardedVideo = null;
        _onRewardedVideoFailed = null;
        MaxSdk.LoadRewardedAd(_rewardedAdUnitId);
        onRewardedVideoFailed();
    }
}

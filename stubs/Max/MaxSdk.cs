// Stand-in for the AppLovin MAX ad SDK (ads): records and logs what it is told; a loaded ad that is
// shown completes at once, its callbacks firing during the Show call.
using System;
using System.Collections.Generic;
using UnityEngine;

public class MaxSdkBase
{
    public enum BannerPosition
    {
        TopCenter,
        BottomCenter
    }
}

public class MaxSdk : MaxSdkBase
{
    /// <summary>
    /// Every call in order, written as "Name(arg, ...)", e.g. "DestroyBanner(unit-id)".
    /// </summary>
    public static readonly List<string> Calls = new List<string>();

    private static readonly HashSet<string> _loadedAds = new HashSet<string>();

    public static void SetSdkKey(string sdkKey) => Record("SetSdkKey", sdkKey);

    public static void InitializeSdk() => Record("InitializeSdk");

    public static void CreateBanner(string adUnitId, BannerPosition bannerPosition) =>
        Record("CreateBanner", adUnitId, bannerPosition.ToString());

    public static void ShowBanner(string adUnitId) => Record("ShowBanner", adUnitId);

    public static void DestroyBanner(string adUnitId) => Record("DestroyBanner", adUnitId);

    /// <summary>
    /// Loading succeeds at once; the ad stays ready until it is shown.
    /// </summary>
    public static void LoadInterstitial(string adUnitId)
    {
        Record("LoadInterstitial", adUnitId);
        _loadedAds.Add(adUnitId);
    }

    public static void ShowInterstitial(string adUnitId)
    {
        Record("ShowInterstitial", adUnitId);
        if (_loadedAds.Remove(adUnitId))
        {
            MaxSdkCallbacks.Interstitial.RaiseAdHidden(adUnitId);
        }
        else
        {
            MaxSdkCallbacks.Interstitial.RaiseAdDisplayFailed(adUnitId);
        }
    }

    public static void LoadRewardedAd(string adUnitId)
    {
        Record("LoadRewardedAd", adUnitId);
        _loadedAds.Add(adUnitId);
    }

    /// <summary>
    /// A loaded rewarded ad is watched to the end: the reward comes first, then the ad is hidden.
    /// </summary>
    public static void ShowRewardedAd(string adUnitId)
    {
        Record("ShowRewardedAd", adUnitId);
        if (_loadedAds.Remove(adUnitId))
        {
            MaxSdkCallbacks.Rewarded.RaiseAdReceivedReward(adUnitId);
            MaxSdkCallbacks.Rewarded.RaiseAdHidden(adUnitId);
        }
        else
        {
            MaxSdkCallbacks.Rewarded.RaiseAdDisplayFailed(adUnitId);
        }
    }

    private static void Record(string name, params string[] args)
    {
        var call = name + "(" + string.Join(", ", Array.ConvertAll(args, a => a ?? "null")) + ")";
        Calls.Add(call);
        Debug.Log("MaxSdk: " + call);
    }
}

/// <summary>
/// Ad events; each passes the ad unit id.
/// </summary>
public static class MaxSdkCallbacks
{
    public static class Interstitial
    {
        public static event Action<string> OnAdHiddenEvent;
        public static event Action<string> OnAdDisplayFailedEvent;

        internal static void RaiseAdHidden(string adUnitId) => OnAdHiddenEvent?.Invoke(adUnitId);
        internal static void RaiseAdDisplayFailed(string adUnitId) => OnAdDisplayFailedEvent?.Invoke(adUnitId);
    }

    public static class Rewarded
    {
        public static event Action<string> OnAdReceivedRewardEvent;
        public static event Action<string> OnAdHiddenEvent;
        public static event Action<string> OnAdDisplayFailedEvent;

        internal static void RaiseAdReceivedReward(string adUnitId) => OnAdReceivedRewardEvent?.Invoke(adUnitId);
        internal static void RaiseAdHidden(string adUnitId) => OnAdHiddenEvent?.Invoke(adUnitId);
        internal static void RaiseAdDisplayFailed(string adUnitId) => OnAdDisplayFailedEvent?.Invoke(adUnitId);
    }
}

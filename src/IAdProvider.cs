/*
 * Ad service contract: show and destroy a banner, show interstitials and rewarded videos tagged by
 * trigger with result callbacks, and forward app pause.
 */
using SRDebugger;
using SRDebugger.Services;
using System;
using UnityEngine;

public interface IAdProvider
{
    void ShowBanner();
    void DestroyBanner();
    void ShowInterstitial(string trigger, Action<bool> onComplete);
    void ShowRewardedVideo(string trigger, Action<bool> onRewardedVideo, Action onRewardedVideoFailed);
    void OnApplicationPause(bool pauseStatus);
}

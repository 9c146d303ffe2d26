/*
 * Tests of purchases, restore, banner ads, consent forwarding, session events and haptics, each
 * driving a started app through App and EngineHost. They check entity flags or the call logs kept
 * by MaxSdk, Tenjin and captured Console output. Where a log is shared, the test clears it before
 * acting so only calls made from that point are compared. EngineHost.RunFrame follows each change
 * so the reacting systems have run before the assertions.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ServicesTests
{
    /// <summary>
    /// Subscribes to the purchase event, clicks the remove-ads setting and returns the product id,
    /// or "null", joined with the success flag, e.g. "no_adsFalse". It also asserts that loading,
    /// purchasing and ads-disabled are all cleared afterwards, so every caller expects a purchase
    /// that activates nothing.
    /// </summary>
    static string Buy(Contexts c)
    {
        // Stays null if no purchase event is raised, so the caller's Assert.Equal then compares
        // against null.
        string got = null;
        IapService.Instance.OnPurchase += (p, ok) => got = (p?.Id ?? "null") + ok;
        App.ClickSetting("RemoveAdsButton");
        Assert.False(c.app.isAsyncLoading);
        Assert.False(c.app.isPurchasing);
        Assert.False(c.app.isAdsDisabled);
        return got;
    }

    [Fact]
    public void UnpaidPurchaseFails() => Assert.Equal("no_adsFalse", Buy(App.Start()));

    [Fact]
    public void RefusedReceiptActivatesNothing()
    {
        var c = App.Start();
        // Even with the store step approved, the expected "nullFalse" means the event carries no
        // product and reports failure.
        FakeStore.ApproveNextPurchase();
        Assert.Equal("nullFalse", Buy(c));
    }

    [Fact]
    public void RestoreClearsLoading()
    {
        var c = App.Start();
        // Two rounds check that the loading flag is cleared on a repeated restore too, not only on
        // the first.
        for (var n = 0; n < 2; n++)
        {
            App.ClickSetting("RestorePurchasesButton");
            Assert.False(c.app.isAsyncLoading);
        }
    }

    [Fact]
    public void BannerShownThenDestroyedByNoAds()
    {
        // Cleared before the start so the banner calls counted are those of this start only.
        MaxSdk.Calls.Clear();
        var c = App.Start();
        Assert.Contains("ShowBanner(example-banner-android)", MaxSdk.Calls);
        Assert.DoesNotContain("DestroyBanner(example-banner-android)", MaxSdk.Calls);
        // Activating the product directly, outside the store flow, is enough: after one frame ads
        // are disabled and the banner is destroyed.
        new NoAdsIapProduct().Activate();
        EngineHost.RunFrame();
        Assert.True(c.app.isAdsDisabled);
        Assert.Contains("DestroyBanner(example-banner-android)", MaxSdk.Calls);
    }

    [Theory, InlineData(true), InlineData(false)]
    public void ConsentReachesTracker(bool optIn)
    {
        var t = Tenjin.getInstance("example-tenjin-key");
        t.Calls.Clear();
        // Starting with country code DE leaves consent pending, so the tracker gets only the
        // session start event.
        var c = App.Start("DE");
        Assert.Equal(new[] { "SendEvent(session_start)" }, t.Calls);
        t.Calls.Clear();
        c.app.ReplaceGdpr(optIn ? GdprConsent.OptIn : GdprConsent.OptOut);
        EngineHost.RunFrame();
        // The consent call must come before Connect, in exactly this order.
        Assert.Equal(new[] { optIn ? "OptIn()" : "OptOut()", "Connect()" }, t.Calls);
    }

    [Fact]
    public void PauseEndsSessionResumeStartsOne()
    {
        var c = App.Start();
        var t = Tenjin.getInstance(c.config.service.TenjinApiKey);
        t.Calls.Clear();
        // Backdating the start by 42.7 s makes pause send session_end with 42, so the duration is
        // cut to whole seconds.
        c.app.ReplaceSessionStart(DateTime.UtcNow.AddSeconds(-42.7));
        EngineHost.ApplicationPause(true);
        Assert.Equal(new[] { "SendEvent(session_end, 42)" }, t.Calls);
        EngineHost.ApplicationPause(false);
        EngineHost.RunFrame();
        Assert.Equal("SendEvent(session_start)", t.Calls.Last());
        // Resume resets sessionStart to the current time, within one second.
        Assert.InRange((DateTime.UtcNow - c.app.sessionStart.Value).TotalSeconds, 0, 1);
    }

    [Fact]
    public void HapticsVibrateWhileEnabled()
    {
        var c = App.Start();
        var old = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            // Clicking VibrationButton turns vibration off, as KeepsUserDataAcrossStarts shows. So
            // the later Success request must not vibrate, and the count of two comes from these
            // three earlier requests.
            c.app.CreateEntity().AddTapticImpactFeedback(ImpactFeedback.Light);
            c.app.CreateEntity().AddTapticNotificationFeedback(NotificationFeedback.None);
            c.app.CreateEntity().isTapticSelectionFeedback = true;
            EngineHost.RunFrame();
            App.ClickSetting("VibrationButton");
            c.app.CreateEntity().AddTapticNotificationFeedback(NotificationFeedback.Success);
            EngineHost.RunFrame();
        }
        finally { Console.SetOut(old); }
        // Splitting on the marker gives one piece more than it has occurrences, hence Length - 1.
        Assert.Equal(2, log.ToString().Split("Handheld.Vibrate").Length - 1);
        // Every feedback entity is consumed, whether or not it led to a vibration.
        Assert.Empty(c.app.GetGroup(AppMatcher.AnyOf(AppMatcher.TapticImpactFeedback,
            AppMatcher.TapticNotificationFeedback, AppMatcher.TapticSelectionFeedback)).GetEntities());
    }
}

/*
 * Walks through the GDPR consent screens: the first-run popup for an affected country, opting out
 * with confirmation, opting back in, cancelling and the delete request. FbReady reaches FB's
 * private static init flag by reflection. Clearing it makes a test require initialisation to run
 * again, despite static state left by earlier tests. OpenData opens the data popup through the
 * settings screen and then closes settings, leaving the popup open.
 */
using System.Reflection;
using System.Threading;
using Facebook.Unity;
using UnityEngine;
using Xunit;

public class GdprTests
{
    const string Popup = "AppSceneRoot/AppCanvas/GdprPopup", Data = "GameSceneRoot/GameCanvas/GdprOptOutPopup",
        Confirm = "GameSceneRoot/GameCanvas/GdprOptOutConfirmationScreen", Restart = "GameSceneRoot/GameCanvas/GdprRestartGame";

    static readonly FieldInfo FbReady = typeof(FB).GetField("_isInitialized", BindingFlags.NonPublic | BindingFlags.Static);

    static void OpenData()
    {
        App.ClickSetting("GdprOptOutButton");
        App.Click(App.Settings + "/BackButton");
        Assert.Null(EngineHost.Find(App.Settings));
    }

    [Fact]
    public void AffectedUserIsAskedOnce()
    {
        FbReady.SetValue(null, false);
        // A DE device is treated as affected, so start-up stops at the popup before initialising.
        var c = App.Start("DE");

        Assert.StartsWith("Game and its partners", App.Text(Popup + "/Text"));
        Assert.False(c.app.hasContinueWithGdprConsent);
        Assert.False(c.app.isAppInitialized);

        App.Click(Popup + "/OptInButton");
        Assert.Null(EngineHost.Find(Popup));
        // start-up waits for FB.Init's worker-thread callback, run on the main thread in a frame
        Assert.True(SpinWait.SpinUntil(() => { EngineHost.RunFrame(); return c.app.isAppInitialized; }, 2000));
        Assert.True(FB.IsInitialized);

        c = App.Restart("DE");
        Assert.Equal(GdprConsent.OptIn, c.app.gdpr.Value);
        Assert.Null(EngineHost.Find(Popup));
    }

    [Fact]
    public void OptingOutIsConfirmedAndSwitchingBackOnIsRecorded()
    {
        var c = App.Start();
        OpenData();
        App.Click(Data + "/ShareDataSwitch");
        // Turning sharing off and saving asks for confirmation before anything changes.
        App.Click(Data + "/SaveButton");
        App.Click(Confirm + "/GoBackButton");
        Assert.Null(EngineHost.Find(Confirm));
        Assert.Equal(GdprConsent.OptIn, c.app.gdpr.Value);

        App.Click(Data + "/SaveButton");
        // Confirming must not log an exception; Output captures what the click writes.
        Assert.DoesNotContain("Exception", AppShellTests.Output(() => App.Click(Confirm + "/ConfirmButton")));
        Assert.Equal(GdprConsent.OptOut, c.app.gdpr.Value);
        Assert.NotNull(EngineHost.Find(Restart));
        // the decision stands until a restart
        Assert.True(c.app.continueWithGdprConsent.Value);

        // The flag is cleared so that the restart shows FB staying uninitialised after opting out,
        // while the app still starts.
        FbReady.SetValue(null, false);
        c = App.Restart();
        Assert.False(c.app.continueWithGdprConsent.Value);
        Assert.False(FB.IsInitialized);
        Assert.True(c.app.isAppInitialized);
        OpenData();
        Assert.False(EngineHost.Find(Data + "/ShareDataSwitch").GetComponent<UiSwitch>().IsToggled);
        App.Click(Data + "/ShareDataSwitch");
        // Switching sharing back on and saving sets opt-in and again asks for a restart.
        App.Click(Data + "/SaveButton");
        Assert.Equal(GdprConsent.OptIn, c.app.gdpr.Value);
        Assert.NotNull(EngineHost.Find(Restart));
    }

    [Fact]
    public void CancelAndUnchangedSaveCloseAndDeleteSendsAMail()
    {
        var c = App.Start();
        OpenData();
        App.Click(Data + "/ShareDataSwitch");
        // Cancelling discards the toggled switch, so the next opening saves without a change and
        // shows no confirmation.
        App.Click(Data + "/CancelButton");
        Assert.Null(EngineHost.Find(Data));
        OpenData();
        App.Click(Data + "/SaveButton");
        Assert.Null(EngineHost.Find(Data));
        Assert.Null(EngineHost.Find(Confirm));
        Assert.Equal(GdprConsent.OptIn, c.app.gdpr.Value);

        OpenData();
        Assert.Contains("Application.OpenURL: mailto:optout@privacy.example?subject=Delete%20Data%20Request&body=",
            AppShellTests.Output(() => App.Click(Data + "/DeleteButton")));
    }
}

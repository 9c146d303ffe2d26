/*
 * Checks the app shell around the game: pause and resume events, console logging, safe-area
 * insets, the main-thread queue and the saved rating. Output swaps Console.Out for a StringWriter
 * and is also used by other test classes. This works only because the assembly runs its tests one
 * at a time, so no other test writes to the console meanwhile.
 */
using System;
using System.IO;
using System.Threading;
using DesperateDevs.Logging;
using UnityEngine;
using Xunit;

public class AppShellTests : IAnySafeAreaListener
{
    string _safeArea;

    public void OnAnySafeArea(AppEntity e, int top, int bottom, int left, int right) => _safeArea = $"{top} {bottom} {left} {right}";

    /// <summary>
    /// Restores the previous writer in finally, so a throwing action still leaves the console as it
    /// was, then returns all text written meanwhile.
    /// </summary>
    internal static string Output(Action act)
    {
        var o = Console.Out;
        var w = new StringWriter();
        Console.SetOut(w);
        try { act(); }
        finally { Console.SetOut(o); }
        return w.ToString();
    }

    [Fact]
    public void PausesAndResumes()
    {
        var c = App.Start();
        var tenjin = Tenjin.getInstance("example-tenjin-key");
        // Calls made during start-up are cleared so that the single pause event can be asserted on
        // its own.
        tenjin.Calls.Clear();
        EngineHost.ApplicationPause(true);
        Assert.True(c.app.isAppPaused);
        // the systems ran at once, without a frame
        Assert.StartsWith("SendEvent(session_end", Assert.Single(tenjin.Calls));
        EngineHost.ApplicationPause(false);
        EngineHost.RunFrame();
        Assert.False(c.app.isAppPaused);
        Assert.Equal("SendEvent(session_start)", tenjin.Calls[1]);
    }

    [Fact]
    public void LogsFablMessagesToTheConsole()
    {
        fabl.ResetAppenders();
        App.Start();
        Assert.Equal("[WARN] T: hi" + Environment.NewLine, Output(() => fabl.GetLogger("T").Warn("hi")));
    }

    [Fact]
    public void SafeAreaFollowsTheScreen()
    {
        App.Start().app.CreateEntity().AddAnySafeAreaListener(this);
        try
        {
            Screen.safeArea = new Rect(10, 20, 1000, 1800);
            EngineHost.RunFrame();
            // With the 1080 by 1920 screen that finally restores: top is 1920-20-1800=100, bottom
            // 20, left 10, right 1080-10-1000=70.
            Assert.Equal("100 20 10 70", _safeArea);
            _safeArea = null;
            // An unchanged safe area must not notify the listener again.
            EngineHost.RunFrame();
            Assert.Null(_safeArea);
        }
        finally { Screen.safeArea = new Rect(0, 0, 1080, 1920); }
    }

    [Fact]
    public void RunsActionsQueuedFromAnotherThreadOnTheMainThread()
    {
        var c = App.Start();
        int ranOn = 0;
        var t = new Thread(() => c.app.mainThreadDispatcher.Value.Queue(() => ranOn = Environment.CurrentManagedThreadId));
        t.Start();
        t.Join();
        // Zero means the action has not run yet, since managed thread IDs are positive.
        Assert.Equal(0, ranOn);
        EngineHost.RunFrame();
        Assert.Equal(Environment.CurrentManagedThreadId, ranOn);
    }

    [Fact]
    public void RatingOpensTheStoreAndIsKept()
    {
        var c = App.Start();
        Assert.False(c.app.isAppRated);
        Assert.Contains("Application.OpenURL: market://details?id=com.example.game", Output(() => App.ClickSetting("RateButton")));
        EngineHost.RunFrame();
        c = App.Restart();
        Assert.True(c.app.isAppRated);
        // taking it back is saved too
        c.app.isAppRated = false;
        EngineHost.RunFrame();
        Assert.False(App.Restart().app.isAppRated);
    }
}

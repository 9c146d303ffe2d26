/*
 * Drives rounds of the game frame by frame: the modal stack, starting a round, player movement
 * across map segments, the highscore and pausing. The test class registers itself as listener for
 * segment-index, invincibility-end and top-modal changes. _told records those callbacks in order
 * so tests can assert their sequence.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GameTests : IAnyCurrentMapSegmentIndexListener, IInvincibleRemovedListener, ITopModalListener, ITopModalRemovedListener
{
    readonly List<string> _told = new List<string>();
    public void OnAnyCurrentMapSegmentIndex(GameStateEntity e, int value) => _told.Add("index" + value);
    public void OnInvincibleRemoved(GameEntity e) => _told.Add("vincible");
    public void OnTopModal(GameEntity e) => _told.Add("top");
    public void OnTopModalRemoved(GameEntity e) => _told.Add("covered");

    [Fact]
    public void ModalStack()
    {
        var c = App.Start();
        var menu = c.game.topModalEntity;
        menu.AddTopModalListener(this);
        menu.AddTopModalRemovedListener(this);
        var stack = c.game.modalStack.Value;
        var m = c.game.CreateEntity();
        m.isModal = true;
        EngineHost.RunFrame();
        Assert.Same(m, c.game.topModalEntity);
        Assert.Equal(new[] { menu, m }, c.game.modalStack.Value);
        // The earlier list is left as it was, because a push replaces the component's list rather
        // than changing it.
        Assert.Equal(new[] { menu }, stack);
        m.isDestroyed = true;
        EngineHost.RunFrame();
        Assert.Same(menu, c.game.topModalEntity);
        // The menu is told it was covered when m was pushed, and top again when m was destroyed.
        Assert.Equal(new[] { "covered", "top" }, _told);
        menu.isDestroyed = true;
        EngineHost.RunFrame();
        Assert.Null(c.game.topModalEntity);
        Assert.Empty(c.game.modalStack.Value);
    }

    [Fact]
    public void PlayStartsRoundOnFirstSegment()
    {
        var c = App.Start();
        var g = c.gameState;
        // Score and tick are set beforehand to show that starting a round resets them.
        g.ReplaceScore(5);
        g.ReplaceTick(9);
        App.Click(App.Menu + "/PlayButton", 1);
        Assert.Null(c.game.topModalEntity);
        Assert.Equal("Road 0", App.Text("GameSceneRoot/GameCanvas/GameUi/RoadLabel"));
        Assert.True(g.isRoundStarted);
        Assert.False(g.isStartRound);
        Assert.Equal(new[] { 0, 1, 1, 0 }, new[] { g.score.Value, g.tick.Value, g.retries.Value, g.currentMapSegmentIndex.Value });
        var p = c.game.playerEntity;
        var s = c.game.currentMapSegment.Value;
        var i = s.GetPointInfo(p.playerProgress.Value);
        Assert.Equal(i.Point + i.Normal, p.position3.Value);
        // MapSegment.prefab's path: (0,0,0) (0,0,10) (1,0,20) (1,0,30)
        Assert.True((new Vector3(0.5f, 0, 15) - s.GetPointInfo(0.5f).Point).magnitude < 1e-3f);
        // The next segment starts where the first one's path ends.
        Assert.True((new Vector3(1, 0, 30) - c.game.nextMapSegment.Value.transform.position).magnitude < 1e-4f);
        Assert.Equal(59, p.invincible.Value);
        Assert.True(p.hasView);

        g.isStartRound = true;
        EngineHost.RunFrame();
        Assert.Single(c.game.GetGroup(GameMatcher.Player).GetEntities());
        // Restarting the round destroys the old segment, which then compares equal to null, and
        // resets invincibility to 59.
        Assert.True(s == null);
        Assert.Equal(59, p.invincible.Value);
    }

    [Fact]
    public void PlayerMovesAndSegmentsAdvance()
    {
        var c = App.Start();
        c.gameState.CreateEntity().AddAnyCurrentMapSegmentIndexListener(this);
        App.Click(App.Menu + "/PlayButton", 1);
        var p = c.game.playerEntity;
        p.AddInvincibleRemovedListener(this);
        var first = c.game.currentMapSegment.Value;
        var next = c.game.nextMapSegment.Value;
        // With the click's frame, 59 frames have run: invincibility counts down from 59 to 1, and
        // velocity grows from 5 by 0.1 per 60 frames, to about 5.0983.
        EngineHost.RunFrames(58);
        Assert.Equal(1, p.invincible.Value);
        Assert.Equal(59, c.gameState.tick.Value);
        Assert.Equal(5 + 0.1f * 59 / 60, p.playerVelocity.Value, 4);
        p.ReplaceLane(1);
        EngineHost.RunFrame();
        Assert.False(p.hasInvincible);
        // The lane change and the end of invincibility land in the same frame; lane 1 puts the
        // player at x = -1.
        Assert.Equal(-1, p.position3.Value.x, 4);
        Assert.Equal(new[] { "index0", "vincible" }, _told);
        float last = 0;
        var at = p.position3.Value;
        // Frames run until the index leaves 0, capped at 400; last and at keep the values from the
        // frame before the switch.
        for (var n = 0; n < 400 && c.gameState.currentMapSegmentIndex.Value == 0; n++)
        {
            last = p.playerProgress.Value;
            at = p.position3.Value;
            EngineHost.RunFrame();
        }
        Assert.Same(next, c.game.currentMapSegment.Value);
        Assert.True(first == null);
        Assert.InRange(last, 1, 1.01f);
        // the progress past the end is carried on, so the player moves on without a jump
        Assert.Equal(last - 1 + p.playerVelocity.Value / 60 / next.Length, p.playerProgress.Value, 4);
        Assert.True((p.position3.Value - at).magnitude < 0.1f);
        Assert.Equal("index1", _told[2]);
        Assert.Equal("Road 1", App.Text("GameSceneRoot/GameCanvas/GameUi/RoadLabel"));
    }

    [Fact]
    public void HighscoreRisesAndIsRestored()
    {
        var c = App.Start();
        Assert.Equal("Best: 0", App.Text(App.Menu + "/Highscore"));
        c.gameState.ReplaceScore(10);
        EngineHost.RunFrame();
        c.gameState.ReplaceScore(4);
        EngineHost.RunFrame();
        // Lowering the score does not lower the highscore.
        Assert.Equal(10, c.gameState.highscore.Value);
        Assert.Equal(10, App.Restart().gameState.highscore.Value);
        Assert.Equal("Best: 10", App.Text(App.Menu + "/Highscore"));
    }

    [Fact]
    public void PauseStopsTicks()
    {
        var c = App.Start();
        App.Click(App.Menu + "/PlayButton", 3);
        c.gameState.isGamePause = true;
        EngineHost.RunFrames(3);
        // The three paused frames leave the tick at 3 and set the time scale to 0; one frame after
        // unpausing adds one tick.
        Assert.Equal(3, c.gameState.tick.Value);
        Assert.Equal(0, Time.timeScale);
        c.gameState.isGamePause = false;
        EngineHost.RunFrame();
        Assert.Equal(4, c.gameState.tick.Value);
        Assert.Equal(1, Time.timeScale);
    }
}

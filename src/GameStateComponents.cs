/*
 * Declares the game-state context's components, each of them unique, so the context holds at most
 * one of each; the flags carry no field.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[GameState, Unique, Event(EventTarget.Any, EventType.Added)]
public sealed class CurrentMapSegmentIndexComponent : IComponent
{
    /// <summary>
    /// Raised by one each time AdvanceMapSegmentSystem moves the player to the next segment.
    /// </summary>
    public int Value;
}

[GameState, Unique, Event(EventTarget.Any, EventType.Added)]
[Event(EventTarget.Any, EventType.Removed)]
public sealed class GamePauseComponent : IComponent { }

[GameState, Unique]
public sealed class HighscoreComponent : IComponent
{
    /// <summary>
    /// Loaded from and saved to PlayerPrefs by HighscoreUserDataSystem.
    /// </summary>
    public int Value;
}

[GameState, Unique]
public sealed class RetriesComponent : IComponent
{
    public int Value;
}

[GameState, Unique]
public sealed class RoundStartedComponent : IComponent { }

[GameState, Unique, Event(EventTarget.Any, EventType.Added)]
public sealed class ScoreComponent : IComponent
{
    /// <summary>
    /// HighscoreSystem compares each new value with Highscore.
    /// </summary>
    public int Value;
}

/// <summary>
/// A one-frame request, removed at cleanup.
/// </summary>
[GameState, Unique, Event(EventTarget.Any, EventType.Added), Cleanup(CleanupMode.RemoveComponent)]
public sealed class StartRoundComponent : IComponent { }

[GameState, Unique]
public sealed class TickComponent : IComponent
{
    public int Value;
}

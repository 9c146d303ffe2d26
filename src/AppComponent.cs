/*
 * Declares the unique app-wide components: an initialized flag and a paused flag that raise
 * any-listener events, plus two slots that each hold a Systems instance.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

// Events
[App, Unique, Event(EventTarget.Any, EventType.Added, 100)]
public sealed class AppInitializedComponent : IComponent { }

/// <summary>
/// Paused raises an event both when it is added and when it is removed, so listeners see pausing
/// and resuming.
/// </summary>
[App, Unique, Event(EventTarget.Any, EventType.Added)]
[Event(EventTarget.Any, EventType.Removed)]
public sealed class AppPausedComponent : IComponent { }

// View systems
[App, Unique]
public sealed class AppSystemsViewBarrierComponent : IComponent
{
    public Systems Value;
}

// AfterEvents systems
[App, Unique]
public sealed class AppSystemsAfterEventsBarrierComponent : IComponent
{
    public Systems Value;
}

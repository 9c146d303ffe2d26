/*
 * Unique app flag whose addition and removal both raise any-listener events.
 */
using Entitas.CodeGeneration.Attributes;

[App, Unique, Event(EventTarget.Any, EventType.Added)]
[Event(EventTarget.Any, EventType.Removed)]
public sealed class AsyncLoadingComponent : Entitas.IComponent { }

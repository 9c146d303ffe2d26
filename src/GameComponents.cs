/*
 * Declares the game context's components for Entitas code generation: Unique allows one instance
 * per context, Event adds listeners raised on adding or removing, and PrimaryEntityIndex indexes a
 * field. Components without fields are flags.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Unique]
public sealed class AppCanvasComponent : IComponent { }

[Game]
public sealed class AssetComponent : IComponent
{
    public string Value;
}

[Game, Unique, Event(EventTarget.Any, EventType.Added)]
public sealed class CurrentMapSegmentComponent : IComponent
{
    public MapSegmentView Value;
}

[Game, Unique]
public sealed class GameCanvasComponent : IComponent { }

[Game, Event(EventTarget.Self, EventType.Added)]
[Event(EventTarget.Self, EventType.Removed)]
public sealed class InvincibleComponent : IComponent
{
    /// <summary>
    /// Ticks of invincibility left: MovePlayerSystem lowers it by one each tick and removes the
    /// component instead of storing 0.
    /// </summary>
    public int Value;
}

[Game, Unique, Event(EventTarget.Any, EventType.Added)]
public sealed class LaneComponent : IComponent
{
    /// <summary>
    /// Scales the segment's Left vector in MovePlayerSystem, so lane 2 puts the player two units
    /// along Left from the path.
    /// </summary>
    public int Value;
}

[Game, Event(EventTarget.Self, EventType.Added)]
[Event(EventTarget.Self, EventType.Removed)]
public sealed class LevelTransitionComponent : IComponent { }

[Game]
public sealed class ModalComponent : IComponent { }

[Game, Unique]
public sealed class ModalStackComponent : IComponent
{
    /// <summary>
    /// Oldest modal first, top last; ModalSystem swaps in a new list instead of editing this one.
    /// </summary>
    public List<GameEntity> Value;
}

[Game, Unique, Event(EventTarget.Self, EventType.Added)]
public sealed class NextMapSegmentComponent : IComponent
{
    public MapSegmentView Value;
}

[Game]
public sealed class ObjectPoolComponent : IComponent
{
    /// <summary>
    /// Each Id may belong to one entity at most.
    /// </summary>
    [PrimaryEntityIndex]
    public string Id;
    public DesperateDevs.Utils.ObjectPool<IView> Value;
}

[Game]
public sealed class ParentComponent : IComponent
{
    public IView Value;
}

[Game, Unique, Event(EventTarget.Any, EventType.Added)]
public sealed class PlayerComponent : IComponent { }

[Game, Event(EventTarget.Any, EventType.Added)]
public sealed class PlayerDeadComponent : IComponent { }

[Game, Event(EventTarget.Self, EventType.Added)]
public sealed class PlayerProgressComponent : IComponent
{
    /// <summary>
    /// Fraction of the current segment's Length covered, from 0; reaching 1 moves the player on to
    /// the next segment.
    /// </summary>
    public float Value;
}

[Game, Event(EventTarget.Self, EventType.Added)]
public sealed class PlayerShapeComponent : IComponent
{
    public PlayerShape Value;
}

[Game]
public sealed class PlayerVelocityComponent : IComponent
{
    public float Value;
}

[Game]
public sealed class PooledComponent : IComponent { }

[Game, Event(EventTarget.Self, EventType.Added)]
public sealed class Position3Component : IComponent
{
    public UnityEngine.Vector3 Value;
}

[Game, Unique, Event(EventTarget.Self, EventType.Added)]
[Event(EventTarget.Self, EventType.Removed)]
public sealed class TopModalComponent : IComponent { }

[Game]
public sealed class ViewComponent : IComponent
{
    public IView Value;
}

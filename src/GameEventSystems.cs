/*
 * Relays component changes on game entities to listener objects attached to that same entity. Each
 * system pairs a collector with Filter and Execute. The collector records entities whose component
 * was added or removed since the previous run. Filter rechecks the component's state and requires
 * the matching listener component. Execute passes the entity, plus the component's value where
 * there is one, to each listener in that entity's list. The Removed variants report when
 * Invincible or LevelTransition goes away.
 */
using Entitas;
/// <summary>
/// An entity that has Invincible but no InvincibleListener is collected and then dropped by Filter,
/// so attaching the listener later does not replay the current value.
/// </summary>
public sealed class InvincibleEventSystem : Entitas.ReactiveSystem<GameEntity> {

    /// <summary>
    /// Reused across runs to avoid allocating a list per entity; it is cleared before each fill, so
    /// nothing carries over from one entity to the next.
    /// </summary>
    readonly System.Collections.Generic.List<IInvincibleListener> _listenerBuffer;

    public InvincibleEventSystem(Contexts contexts) : base(contexts.game) {
        _listenerBuffer = new System.Collections.Generic.List<IInvincibleListener>();
    }

    protected override Entitas.ICollector<GameEntity> GetTrigger(Entitas.IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.Invincible.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasInvincible && entity.hasInvincibleListener;
    }

    protected override void Execute(System.Collections.Generic.List<GameEntity> entities) {
        foreach (var entity in entities) {
            // Read when Execute runs, not when the component was added; the collector holds each
            // entity once, so several changes in one frame produce one callback with the latest
            // value.
            var component = entity.invincible;
            _listenerBuffer.Clear();
            // Listeners are copied out first, so a callback may remove itself or others from the
            // listener list without breaking the loop below; such changes apply to the next event.
            _listenerBuffer.AddRange(entity.invincibleListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnInvincible(entity, component.Value);
            }
        }
    }
}
public sealed class InvincibleRemovedEventSystem : Entitas.ReactiveSystem<GameEntity> {

    readonly System.Collections.Generic.List<IInvincibleRemovedListener> _listenerBuffer;

    public InvincibleRemovedEventSystem(Contexts contexts) : base(contexts.game) {
        _listenerBuffer = new System.Collections.Generic.List<IInvincibleRemovedListener>();
    }

    protected override Entitas.ICollector<GameEntity> GetTrigger(Entitas.IContext<GameEntity> context) {
        // Collects entities that lost Invincible; listeners get only the entity, because the
        // component no longer exists by the time Execute runs.
        return context.CreateCollector(GameMatcher.Invincible.Removed());
    }

    protected override bool Filter(GameEntity entity) {
        // If Invincible was added back before this run, the entity is skipped so listeners are not
        // told of a removal that no longer holds; InvincibleEventSystem reports the re-add
        // instead.
        return !entity.hasInvincible && entity.hasInvincibleRemovedListener;
    }

    protected override void Execute(System.Collections.Generic.List<GameEntity> entities) {
        foreach (var entity in entities) {
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(entity.invincibleRemovedListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnInvincibleRemoved(entity);
            }
        }
    }
}
public sealed class LevelTransitionEventSystem : Entitas.ReactiveSystem<GameEntity> {

    readonly System.Collections.Generic.List<ILevelTransitionListener> _listenerBuffer;

    public LevelTransitionEventSystem(Contexts contexts) : base(contexts.game) {
        _listenerBuffer = new System.Collections.Generic.List<ILevelTransitionListener>();
    }

    protected override Entitas.ICollector<GameEntity> GetTrigger(Entitas.IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.LevelTransition.Added());
    }

    protected override bool Filter(GameEntity entity) {
        // LevelTransition is a flag with no value, so listeners receive only the entity.
        return entity.isLevelTransition && entity.hasLevelTransitionListener;
    }

    protected override void Execute(System.Collections.Generic.List<GameEntity> entities) {
        foreach (var entity in entities) {
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(entity.levelTransitionListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnLevelTransition(entity);
            }
        }
    }
}
/// <summary>
/// Counterpart of LevelTransitionEventSystem, driven by the flag being cleared rather than set.
/// </summary>
public sealed class LevelTransitionRemovedEventSystem : Entitas.ReactiveSystem<GameEntity> {

    readonly System.Collections.Generic.List<ILevelTransitionRemovedListener> _listenerBuffer;

    public LevelTransitionRemovedEventSystem(Contexts contexts) : base(contexts.game) {
        _listenerBuffer = new System.Collections.Generic.List<ILevelTransitionRemovedListener>();
    }

    protected override Entitas.ICollector<GameEntity> GetTrigger(Entitas.IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.LevelTransition.Removed());
    }

    protected override bool Filter(GameEntity entity) {
        // Skips entities whose flag was set again before this run, by the same rule as
        // InvincibleRemovedEventSystem.
        return !entity.isLevelTransition && entity.hasLevelTransitionRemovedListener;
    }

    protected override void Execute(System.Collections.Generic.List<GameEntity> entities) {
        foreach (var entity in entities) {
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(entity.levelTransitionRemovedListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnLevelTransitionRemoved(entity);
            }
        }
    }
}
public sealed class NextMapSegmentEventSystem : Entitas.ReactiveSystem<GameEntity> {

    readonly System.Collections.Generic.List<INextMapSegmentListener> _listenerBuffer;

    public NextMapSegmentEventSystem(Contexts contexts) : base(contexts.game) {
        _listenerBuffer = new System.Collections.Generic.List<INextMapSegmentListener>();
    }

    protected override Entitas.ICollector<GameEntity> GetTrigger(Entitas.IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.NextMapSegment.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasNextMapSegment && entity.hasNextMapSegmentListener;
    }

    protected override void Execute(System.Collections.Generic.List<GameEntity> entities) {
        foreach (var entity in entities) {
            var component = entity.nextMapSegment;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(entity.nextMapSegmentListener.value);
            foreach (var listener in _listenerBuffer) {
                // Listeners also receive the entity, so one listener object can serve several
                // entities and tell them apart.
                listener.OnNextMapSegment(entity, component.Value);
            }
        }
    }
}
public sealed class PlayerProgressEventSystem : Entitas.ReactiveSystem<GameEntity> {

    readonly System.Collections.Generic.List<IPlayerProgressListener> _listenerBuffer;

    public PlayerProgressEventSystem(Contexts contexts) : base(contexts.game) {
        _listenerBuffer = new System.Collections.Generic.List<IPlayerProgressListener>();
    }

    protected override Entitas.ICollector<GameEntity> GetTrigger(Entitas.IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.PlayerProgress.Added());
    }

    protected override bool Filter(GameEntity entity) {
        // Both checks are needed: the component may have been removed after collection, and the
        // listener component may never have been attached.
        return entity.hasPlayerProgress && entity.hasPlayerProgressListener;
    }

    protected override void Execute(System.Collections.Generic.List<GameEntity> entities) {
        foreach (var entity in entities) {
            var component = entity.playerProgress;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(entity.playerProgressListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnPlayerProgress(entity, component.Value);
            }
        }
    }
}
/// <summary>
/// Reaches only listeners stored on the changed entity itself, unlike the Any systems, which
/// broadcast to a separate listener group.
/// </summary>
public sealed class PlayerShapeEventSystem : Entitas.ReactiveSystem<GameEntity> {

    readonly System.Collections.Generic.List<IPlayerShapeListener> _listenerBuffer;

    public PlayerShapeEventSystem(Contexts contexts) : base(contexts.game) {
        _listenerBuffer = new System.Collections.Generic.List<IPlayerShapeListener>();
    }

    protected override Entitas.ICollector<GameEntity> GetTrigger(Entitas.IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.PlayerShape.Added());
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasPlayerShape && entity.hasPlayerShapeListener;
    }

    protected override void Execute(System.Collections.Generic.List<GameEntity> entities) {
        foreach (var entity in entities) {
            var component = entity.playerShape;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(entity.playerShapeListener.value);
            // Listeners run in list order; if one throws, the rest for this entity and the
            // remaining entities in the batch are not called.
            foreach (var listener in _listenerBuffer) {
                listener.OnPlayerShape(entity, component.Value);
            }
        }
    }
}

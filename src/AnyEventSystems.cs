/// <summary>
/// Seven reactive systems each watch one component in the game or gameState context and forward its
/// changes to registered listener objects. Each system collects entities whose watched component
/// was added (or, for the pause-removed system, removed) and rechecks them in Filter, because the
/// component may have changed again before the system runs. Execute then calls every listener held
/// by every entity in the matching listener group, once per collected entity. Entity and listener
/// lists are first copied into reused buffers, so a callback that adds or removes listeners does
/// not alter a collection while it is being iterated.
/// </summary>
public sealed class AnyCurrentMapSegmentEventSystem : Entitas.ReactiveSystem<GameEntity> {

    /// <summary>
    /// Live group of entities that carry an any-current-map-segment listener component; each such
    /// entity may hold several listener objects.
    /// </summary>
    readonly Entitas.IGroup<GameEntity> _listeners;
    /// <summary>
    /// Reused target for _listeners.GetEntities, refilled for every collected entity, so no new
    /// array is allocated for each event.
    /// </summary>
    readonly System.Collections.Generic.List<GameEntity> _entityBuffer;
    /// <summary>
    /// Holds a copy of one listener entity's listener list; callbacks iterate this copy rather than
    /// the component's own list.
    /// </summary>
    readonly System.Collections.Generic.List<IAnyCurrentMapSegmentListener> _listenerBuffer;

    public AnyCurrentMapSegmentEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.AnyCurrentMapSegmentListener);
        _entityBuffer = new System.Collections.Generic.List<GameEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyCurrentMapSegmentListener>();
    }

    /// <summary>
    /// Collects an entity whenever CurrentMapSegment is added to it, and again when it is replaced
    /// with a new value.
    /// </summary>
    protected override Entitas.ICollector<GameEntity> GetTrigger(Entitas.IContext<GameEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(context, Entitas.TriggerOnEventMatcherExtension.Added(GameMatcher.CurrentMapSegment));
    }

    /// <summary>
    /// Drops entities whose component was removed between collection and execution, since reading
    /// currentMapSegment without it would fail.
    /// </summary>
    protected override bool Filter(GameEntity entity) {
        return entity.hasCurrentMapSegment;
    }

    protected override void Execute(System.Collections.Generic.List<GameEntity> entities) {

        foreach (var e in entities) {
            // The component is read once per changed entity, so every listener in this pass sees
            // the same value.
            var component = e.currentMapSegment;
            // The listener group is copied again for each changed entity, so a listener entity
            // created during an earlier callback is included for later entities.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // Cleared for each listener entity; without this, listeners from the previous
                // entity would be called twice.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyCurrentMapSegmentListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Calls scale as changed entities × listener entities × listeners, e.g. 2
                    // changed entities and 3 listener entities holding 2 listeners each give 12
                    // calls.
                    listener.OnAnyCurrentMapSegment(e, component.Value);
                }
            }
        }
    }
}
/// <summary>
/// The same dispatch pattern, run on the gameState context for the CurrentMapSegmentIndex
/// component.
/// </summary>
public sealed class AnyCurrentMapSegmentIndexEventSystem : Entitas.ReactiveSystem<GameStateEntity> {

    readonly Entitas.IGroup<GameStateEntity> _listeners;
    readonly System.Collections.Generic.List<GameStateEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnyCurrentMapSegmentIndexListener> _listenerBuffer;

    public AnyCurrentMapSegmentIndexEventSystem(Contexts contexts) : base(contexts.gameState) {
        _listeners = contexts.gameState.GetGroup(GameStateMatcher.AnyCurrentMapSegmentIndexListener);
        _entityBuffer = new System.Collections.Generic.List<GameStateEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyCurrentMapSegmentIndexListener>();
    }

    protected override Entitas.ICollector<GameStateEntity> GetTrigger(Entitas.IContext<GameStateEntity> context) {
        // Fires on add and on replace, so setting the index to a new value notifies listeners each
        // time.
        return Entitas.CollectorContextExtension.CreateCollector(context, Entitas.TriggerOnEventMatcherExtension.Added(GameStateMatcher.CurrentMapSegmentIndex));
    }

    protected override bool Filter(GameStateEntity entity) {
        // Skips entities whose index component was removed before this system executed.
        return entity.hasCurrentMapSegmentIndex;
    }

    protected override void Execute(System.Collections.Generic.List<GameStateEntity> entities) {

        foreach (var e in entities) {
            var component = e.currentMapSegmentIndex;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyCurrentMapSegmentIndexListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Passes the changed entity with the index value read before the listener loop
                    // began.
                    listener.OnAnyCurrentMapSegmentIndex(e, component.Value);
                }
            }
        }
    }
}
/// <summary>
/// Handles GamePause as a flag component, so listeners get only the entity and no value.
/// </summary>
public sealed class AnyGamePauseEventSystem : Entitas.ReactiveSystem<GameStateEntity> {

    readonly Entitas.IGroup<GameStateEntity> _listeners;
    readonly System.Collections.Generic.List<GameStateEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnyGamePauseListener> _listenerBuffer;

    public AnyGamePauseEventSystem(Contexts contexts) : base(contexts.gameState) {
        _listeners = contexts.gameState.GetGroup(GameStateMatcher.AnyGamePauseListener);
        _entityBuffer = new System.Collections.Generic.List<GameStateEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyGamePauseListener>();
    }

    protected override Entitas.ICollector<GameStateEntity> GetTrigger(Entitas.IContext<GameStateEntity> context) {
        // Only the moment the flag is set triggers collection; an entity that stays paused is not
        // collected again.
        return Entitas.CollectorContextExtension.CreateCollector(context, Entitas.TriggerOnEventMatcherExtension.Added(GameStateMatcher.GamePause));
    }

    protected override bool Filter(GameStateEntity entity) {
        // If the flag was cleared again before execution, the entity is skipped and no pause event
        // is sent.
        return entity.isGamePause;
    }

    protected override void Execute(System.Collections.Generic.List<GameStateEntity> entities) {

        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyGamePauseListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Each listener on each listener entity receives the paused entity; with no
                    // listener entities, nothing is called.
                    listener.OnAnyGamePause(e);
                }
            }
        }
    }
}
/// <summary>
/// Mirror of the pause system: it reacts when the GamePause flag is cleared.
/// </summary>
public sealed class AnyGamePauseRemovedEventSystem : Entitas.ReactiveSystem<GameStateEntity> {

    readonly Entitas.IGroup<GameStateEntity> _listeners;
    readonly System.Collections.Generic.List<GameStateEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnyGamePauseRemovedListener> _listenerBuffer;

    public AnyGamePauseRemovedEventSystem(Contexts contexts) : base(contexts.gameState) {
        _listeners = contexts.gameState.GetGroup(GameStateMatcher.AnyGamePauseRemovedListener);
        _entityBuffer = new System.Collections.Generic.List<GameStateEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyGamePauseRemovedListener>();
    }

    protected override Entitas.ICollector<GameStateEntity> GetTrigger(Entitas.IContext<GameStateEntity> context) {
        // Removed triggers collection when the flag is taken off, not when it is set.
        return Entitas.CollectorContextExtension.CreateCollector(context, Entitas.TriggerOnEventMatcherExtension.Removed(GameStateMatcher.GamePause));
    }

    protected override bool Filter(GameStateEntity entity) {
        // Inverted check: an entity paused again before execution is skipped, so listeners never
        // hear "removed" while the flag is still set.
        return !entity.isGamePause;
    }

    protected override void Execute(System.Collections.Generic.List<GameStateEntity> entities) {

        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyGamePauseRemovedListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Listeners on the separate removed-listener component are called, not those
                    // on the pause listener component.
                    listener.OnAnyGamePauseRemoved(e);
                }
            }
        }
    }
}
/// <summary>
/// Dispatches Lane changes on game entities to the any-lane listeners.
/// </summary>
public sealed class AnyLaneEventSystem : Entitas.ReactiveSystem<GameEntity> {

    readonly Entitas.IGroup<GameEntity> _listeners;
    readonly System.Collections.Generic.List<GameEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnyLaneListener> _listenerBuffer;

    public AnyLaneEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.AnyLaneListener);
        _entityBuffer = new System.Collections.Generic.List<GameEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyLaneListener>();
    }

    protected override Entitas.ICollector<GameEntity> GetTrigger(Entitas.IContext<GameEntity> context) {
        // Replacing Lane counts as an add, so each lane change is reported, even one back to the
        // same value.
        return Entitas.CollectorContextExtension.CreateCollector(context, Entitas.TriggerOnEventMatcherExtension.Added(GameMatcher.Lane));
    }

    protected override bool Filter(GameEntity entity) {
        return entity.hasLane;
    }

    protected override void Execute(System.Collections.Generic.List<GameEntity> entities) {

        foreach (var e in entities) {
            var component = e.lane;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyLaneListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Listeners receive the lane value that was current when this entity's
                    // dispatch began.
                    listener.OnAnyLane(e, component.Value);
                }
            }
        }
    }
}
/// <summary>
/// PlayerDead is a flag; this system reports only its being set, not its removal.
/// </summary>
public sealed class AnyPlayerDeadEventSystem : Entitas.ReactiveSystem<GameEntity> {

    readonly Entitas.IGroup<GameEntity> _listeners;
    readonly System.Collections.Generic.List<GameEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnyPlayerDeadListener> _listenerBuffer;

    public AnyPlayerDeadEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.AnyPlayerDeadListener);
        _entityBuffer = new System.Collections.Generic.List<GameEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyPlayerDeadListener>();
    }

    protected override Entitas.ICollector<GameEntity> GetTrigger(Entitas.IContext<GameEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(context, Entitas.TriggerOnEventMatcherExtension.Added(GameMatcher.PlayerDead));
    }

    protected override bool Filter(GameEntity entity) {
        // Guards against the flag having been cleared between collection and execution.
        return entity.isPlayerDead;
    }

    protected override void Execute(System.Collections.Generic.List<GameEntity> entities) {

        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyPlayerDeadListener.value);
                foreach (var listener in _listenerBuffer) {
                    // An entity collected once per execution produces one call for each registered
                    // listener.
                    listener.OnAnyPlayerDead(e);
                }
            }
        }
    }
}
/// <summary>
/// Reacts when the Player flag is set on a game entity and passes that entity to the any-player
/// listeners.
/// </summary>
public sealed class AnyPlayerEventSystem : Entitas.ReactiveSystem<GameEntity> {

    readonly Entitas.IGroup<GameEntity> _listeners;
    readonly System.Collections.Generic.List<GameEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnyPlayerListener> _listenerBuffer;

    public AnyPlayerEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.AnyPlayerListener);
        _entityBuffer = new System.Collections.Generic.List<GameEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyPlayerListener>();
    }

    protected override Entitas.ICollector<GameEntity> GetTrigger(Entitas.IContext<GameEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(context, Entitas.TriggerOnEventMatcherExtension.Added(GameMatcher.Player));
    }

    protected override bool Filter(GameEntity entity) {
        // An entity that lost the Player flag before execution is filtered out and not announced.
        return entity.isPlayer;
    }

    protected override void Execute(System.Collections.Generic.List<GameEntity> entities) {

        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyPlayerListener.value);
                foreach (var listener in _listenerBuffer) {
                    // With several listener entities, each one's listeners run in group order,
                    // copied from the snapshot above.
                    listener.OnAnyPlayer(e);
                }
            }
        }
    }
}

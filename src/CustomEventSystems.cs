/*
 * Turns changes on game-state entities into callbacks on listener objects. Each system is an
 * Entitas reactive system. Its collector records entities whose Score or StartRound component was
 * added since the last run, Filter drops any that no longer have it, and Execute calls every
 * listener held by every entity in a listener group. Listeners hear about a change on any entity,
 * not only their own.
 */
using Entitas;
public sealed class AnyScoreEventSystem : Entitas.ReactiveSystem<GameStateEntity> {

    readonly Entitas.IGroup<GameStateEntity> _listeners;
    readonly System.Collections.Generic.List<GameStateEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnyScoreListener> _listenerBuffer;

    public AnyScoreEventSystem(Contexts contexts) : base(contexts.gameState) {
        // The context keeps the group up to date, so listener entities created or destroyed later
        // are picked up on the next run without rebuilding the system.
        _listeners = contexts.gameState.GetGroup(GameStateMatcher.AnyScoreListener);
        _entityBuffer = new System.Collections.Generic.List<GameStateEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyScoreListener>();
    }

    protected override Entitas.ICollector<GameStateEntity> GetTrigger(Entitas.IContext<GameStateEntity> context) {
        return context.CreateCollector(GameStateMatcher.Score.Added());
    }

    /// <summary>
    /// Checked again when Execute runs, because the component may have been removed after the
    /// entity was collected; such entities are skipped.
    /// </summary>
    protected override bool Filter(GameStateEntity entity) {
        return entity.hasScore;
    }

    protected override void Execute(System.Collections.Generic.List<GameStateEntity> entities) {
        foreach (var entity in entities) {
            var component = entity.score;
            // The group's current members are copied into the reused buffer, so a callback may
            // create or destroy listener entities without disturbing this loop.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // The list is copied before calling out, so a listener can unsubscribe or add
                // others during OnAnyScore; those changes apply from the next event.
                _listenerBuffer.AddRange(listenerEntity.anyScoreListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyScore(entity, component.Value);
                }
            }
        }
    }
}
public sealed class AnyStartRoundEventSystem : Entitas.ReactiveSystem<GameStateEntity> {

    readonly Entitas.IGroup<GameStateEntity> _listeners;
    readonly System.Collections.Generic.List<GameStateEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnyStartRoundListener> _listenerBuffer;

    public AnyStartRoundEventSystem(Contexts contexts) : base(contexts.gameState) {
        _listeners = contexts.gameState.GetGroup(GameStateMatcher.AnyStartRoundListener);
        _entityBuffer = new System.Collections.Generic.List<GameStateEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyStartRoundListener>();
    }

    protected override Entitas.ICollector<GameStateEntity> GetTrigger(Entitas.IContext<GameStateEntity> context) {
        return context.CreateCollector(GameStateMatcher.StartRound.Added());
    }

    protected override bool Filter(GameStateEntity entity) {
        return entity.isStartRound;
    }

    protected override void Execute(System.Collections.Generic.List<GameStateEntity> entities) {
        foreach (var entity in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyStartRoundListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyStartRound(entity);
                }
            }
        }
    }
}

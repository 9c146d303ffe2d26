using System.Collections.Generic;
using Entitas;

/// <summary>
/// StartRound is a one-frame request and is removed at cleanup.
/// </summary>
public sealed class RemoveStartRoundGameStateSystem : ICleanupSystem {

    readonly IGroup<GameStateEntity> _group;
    readonly List<GameStateEntity> _buffer = new List<GameStateEntity>();

    public RemoveStartRoundGameStateSystem(Contexts contexts) {
        _group = contexts.gameState.GetGroup(GameStateMatcher.StartRound);
    }

    public void Cleanup() {
        // Copies into the reused buffer because each removal takes an entity out of this group.
        foreach (var e in _group.GetEntities(_buffer)) {
            e.isStartRound = false;
        }
    }
}

/*
 * Destroys every app entity flagged Destroyed on each cleanup pass.
 */
using System.Collections.Generic;
using Entitas;

public sealed class DestroyDestroyedAppSystem : ICleanupSystem {

    readonly IGroup<AppEntity> _group;
    readonly List<AppEntity> _buffer = new List<AppEntity>();

    public DestroyDestroyedAppSystem(Contexts contexts) {
        _group = contexts.app.GetGroup(AppMatcher.Destroyed);
    }

    public void Cleanup() {
        // Iterates a buffered snapshot, because each Destroy call shrinks the group being read.
        foreach (var e in _group.GetEntities(_buffer)) {
            e.Destroy();
        }
    }
}

/*
 * Destroys app entities that carry a TapticImpactFeedback component on each cleanup, so each
 * request lasts only until then.
 */
using System.Collections.Generic;
using Entitas;

public sealed class DestroyTapticImpactFeedbackAppSystem : ICleanupSystem {

    readonly IGroup<AppEntity> _group;
    readonly List<AppEntity> _buffer = new List<AppEntity>();

    public DestroyTapticImpactFeedbackAppSystem(Contexts contexts) {
        _group = contexts.app.GetGroup(AppMatcher.TapticImpactFeedback);
    }

    public void Cleanup() {
        // The reused buffer avoids a new list per pass and shields iteration from group changes.
        foreach (var e in _group.GetEntities(_buffer)) {
            e.Destroy();
        }
    }
}

/*
 * Destroys app entities that carry a TapticSelectionFeedback component on each cleanup, so each
 * request lasts only until then.
 */
using System.Collections.Generic;
using Entitas;

public sealed class DestroyTapticSelectionFeedbackAppSystem : ICleanupSystem {

    readonly IGroup<AppEntity> _group;
    readonly List<AppEntity> _buffer = new List<AppEntity>();

    public DestroyTapticSelectionFeedbackAppSystem(Contexts contexts) {
        _group = contexts.app.GetGroup(AppMatcher.TapticSelectionFeedback);
    }

    public void Cleanup() {
        // The reused buffer avoids a new list per pass and shields iteration from group changes.
        foreach (var e in _group.GetEntities(_buffer)) {
            e.Destroy();
        }
    }
}

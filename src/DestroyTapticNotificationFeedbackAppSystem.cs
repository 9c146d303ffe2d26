/*
 * Destroys app entities that carry a TapticNotificationFeedback component on each cleanup, so each
 * request lasts only until then.
 */
using System.Collections.Generic;
using Entitas;

public sealed class DestroyTapticNotificationFeedbackAppSystem : ICleanupSystem {

    readonly IGroup<AppEntity> _group;
    readonly List<AppEntity> _buffer = new List<AppEntity>();

    public DestroyTapticNotificationFeedbackAppSystem(Contexts contexts) {
        _group = contexts.app.GetGroup(AppMatcher.TapticNotificationFeedback);
    }

    public void Cleanup() {
        // The reused buffer avoids a new list per pass and keeps iteration stable while entities
        // are destroyed.
        foreach (var e in _group.GetEntities(_buffer)) {
            e.Destroy();
        }
    }
}

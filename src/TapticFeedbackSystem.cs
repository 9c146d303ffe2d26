using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// Vibrates once for each haptic request while vibration is enabled; a request whose value is None
/// asks for nothing. The requests are destroyed by the cleanup systems.
/// </summary>
public sealed class TapticFeedbackSystem : ReactiveSystem<AppEntity>
{
    private readonly Contexts _contexts;
    public TapticFeedbackSystem(Contexts contexts) : base(contexts.app) => _contexts = contexts;

    protected override ICollector<AppEntity> GetTrigger(IContext<AppEntity> context) =>
        context.CreateCollector(
            AppMatcher.TapticImpactFeedback.Added(),
            AppMatcher.TapticNotificationFeedback.Added(),
            AppMatcher.TapticSelectionFeedback.Added());

    protected override bool Filter(AppEntity entity) =>
        _contexts.app.isVibrationEnabled &&
        (entity.hasTapticImpactFeedback && entity.tapticImpactFeedback.Value != ImpactFeedback.None ||
         entity.hasTapticNotificationFeedback && entity.tapticNotificationFeedback.Value != NotificationFeedback.None ||
         entity.isTapticSelectionFeedback);

    protected override void Execute(List<AppEntity> entities)
    {
        foreach (var entity in entities)
        {
            Handheld.Vibrate();
        }
    }
}

/*
 * Reacts when the app's ContinueWithGdprConsent component is set and passes its boolean to
 * SetGdprConsent on the tracker that AppController held at construction.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Passes the consent decision to the tracker once it is made.
/// </summary>
public sealed class TrackingSystem : ReactiveSystem<AppEntity>
{
    private readonly Contexts _contexts;
    private readonly ITracker _tracker;

    public TrackingSystem(Contexts contexts) : base(contexts.app)
    {
        _contexts = contexts;
        _tracker = AppController.Tracker;
    }

    protected override ICollector<AppEntity> GetTrigger(IContext<AppEntity> context) =>
        context.CreateCollector(AppMatcher.ContinueWithGdprConsent);

    /// <summary>
    /// An entity whose component was removed before this system runs is skipped, so only a decision
    /// still present reaches the tracker.
    /// </summary>
    protected override bool Filter(AppEntity entity) => entity.hasContinueWithGdprConsent;

    protected override void Execute(List<AppEntity> entities) =>
        _tracker.SetGdprConsent(_contexts.app.continueWithGdprConsent.Value);
}

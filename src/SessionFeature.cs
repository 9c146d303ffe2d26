using System;
using System.Collections.Generic;
using Entitas;

/// <summary>
/// A session runs from the start or a resume until the next pause. The end system comes first, so
/// a pause and a resume seen in the same frame end the old session before the new one starts.
/// </summary>
public sealed class SessionFeature : Feature
{
    public SessionFeature(Contexts contexts)
    {
        Add(new SessionEndSystem(contexts));
        Add(new SessionStartSystem(contexts));
    }
}

public sealed class SessionStartSystem : ReactiveSystem<AppEntity>, IInitializeSystem
{
    private readonly Contexts _contexts;
    private readonly ITimeProvider _timeProvider;
    private readonly ITracker _tracker;

    public SessionStartSystem(Contexts contexts) : base(contexts.app)
    {
        _contexts = contexts;
        _timeProvider = AppController.TimeProvider;
        _tracker = AppController.Tracker;
    }

    protected override ICollector<AppEntity> GetTrigger(IContext<AppEntity> context) =>
        context.CreateCollector(AppMatcher.AppPaused.Removed());

    protected override bool Filter(AppEntity entity) => true;

    public void Initialize() => StartSession();

    protected override void Execute(List<AppEntity> entities) => StartSession();

    private void StartSession()
    {
        _contexts.app.ReplaceSessionStart(_timeProvider.UtcNow);
        _tracker.TrackSessionStart();
    }
}

public sealed class SessionEndSystem : ReactiveSystem<AppEntity>
{
    private readonly Contexts _contexts;
    private readonly ITimeProvider _timeProvider;
    private readonly ITracker _tracker;

    public SessionEndSystem(Contexts contexts) : base(contexts.app)
    {
        _contexts = contexts;
        _timeProvider = AppController.TimeProvider;
        _tracker = AppController.Tracker;
    }

    protected override ICollector<AppEntity> GetTrigger(IContext<AppEntity> context) =>
        context.CreateCollector(AppMatcher.AppPaused.Added());

    protected override bool Filter(AppEntity entity) => true;

    /// <summary>
    /// The length is cut to whole seconds.
    /// </summary>
    protected override void Execute(List<AppEntity> entities)
    {
        TimeSpan length = _timeProvider.UtcNow - _contexts.app.sessionStart.Value;
        _tracker.TrackSessionEnd((int)length.TotalSeconds);
    }
}

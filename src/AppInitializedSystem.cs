/*
 * Sets the app-initialized flag once both readiness flags are true, whichever of the two is set
 * last. Two collectors watch the flags being added, and the filter checks both on the context.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AppInitializedSystem : MultiReactiveSystem<AppEntity, Contexts>
{
    private readonly Contexts _contexts;
    public AppInitializedSystem(Contexts contexts) : base(contexts) => _contexts = contexts;

    protected override ICollector[] GetTrigger(Contexts contexts) => new ICollector[]
    {
        contexts.app.CreateCollector(AppMatcher.AllServicesInitialized),
        contexts.app.CreateCollector(AppMatcher.AllScenesPreloaded)
    };

    /// <summary>
    /// For example, if services finish first, scenes are not yet preloaded and nothing happens.
    /// When scenes finish later, both checks pass.
    /// </summary>
    protected override bool Filter(AppEntity entity) =>
        _contexts.app.areAllServicesInitialized && _contexts.app.areAllScenesPreloaded;

    protected override void Execute(List<AppEntity> entities) =>
        _contexts.app.isAppInitialized = true;
}

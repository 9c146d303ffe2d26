/*
 * Opens the AsyncLoading canvas view whenever an app entity gains the AsyncLoading flag.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public sealed class AsyncLoadingSystem : ReactiveSystem<AppEntity> 
{
    readonly Contexts _contexts;

    public AsyncLoadingSystem(Contexts contexts) : base(contexts.app)
    {
        _contexts = contexts;
    }

    protected override ICollector<AppEntity> GetTrigger(IContext<AppEntity> context)
    {
        return context.CreateCollector(AppMatcher.AsyncLoading);
    }

    protected override bool Filter(AppEntity entity)
    {
        return entity.isAsyncLoading;
    }

    /// <summary>
    /// Creates a single view per batch, however many entities were collected.
    /// </summary>
    protected override void Execute (List<AppEntity> entities)
	{
        _contexts.CreateAppCanvasView("AsyncLoading", true);
	}
}

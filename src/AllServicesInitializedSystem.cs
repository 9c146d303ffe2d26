using Entitas;

/// <summary>
/// Sets AllServicesInitialized once no entity holds start-up open with a PendingInitialization.
/// </summary>
public sealed class AllServicesInitializedSystem : IExecuteSystem
{
    private readonly Contexts _contexts;
    private readonly IGroup<AppEntity> _pendingInitializations;

    public AllServicesInitializedSystem(Contexts contexts)
    {
        _contexts = contexts;
        _pendingInitializations = contexts.app.GetGroup(AppMatcher.PendingInitialization);
    }

    public void Execute()
    {
        if (!_contexts.app.areAllServicesInitialized && _pendingInitializations.count == 0)
        {
            _contexts.app.areAllServicesInitialized = true;
        }
    }
}

/// <summary>
/// The AsyncLoading prefab's view: it stays until AsyncLoading is removed, then closes its entity.
/// </summary>
public class AsyncLoadingView : UnityView, IAnyAsyncLoadingRemovedListener
{
    private AppEntity _appListener;

    public override void Link(Contexts contexts, GameEntity entity)
    {
        base.Link(contexts, entity);
        // The listener lives on an app entity, since the linked entity is in the game context.
        _appListener = contexts.app.CreateEntity();
        _appListener.AddAnyAsyncLoadingRemovedListener(this);
    }

    public void OnAnyAsyncLoadingRemoved(AppEntity entity) =>
        _linkedEntity.isDestroyed = true;

    public override void OnDestroyed(GameEntity entity)
    {
        base.OnDestroyed(entity);
        _appListener.Destroy();
    }
}

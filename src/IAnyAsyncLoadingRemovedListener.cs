/*
 * Removal counterpart of IAnyAsyncLoadingListener, handed the affected AppEntity.
 */
using Entitas;

public interface IAnyAsyncLoadingRemovedListener
{
    void OnAnyAsyncLoadingRemoved(AppEntity entity);
}

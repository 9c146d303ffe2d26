/*
 * Callback for async loading; IAnyAsyncLoadingRemovedListener covers its removal side.
 */
using Entitas;

public interface IAnyAsyncLoadingListener
{
    void OnAnyAsyncLoading(AppEntity entity);
}

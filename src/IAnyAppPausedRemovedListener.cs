/*
 * Removal counterpart of IAnyAppPausedListener, handed the affected AppEntity.
 */
using Entitas;

public interface IAnyAppPausedRemovedListener
{
    void OnAnyAppPausedRemoved(AppEntity entity);
}

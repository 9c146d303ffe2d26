/*
 * Callback for app paused; IAnyAppPausedRemovedListener covers the removal side.
 */
using Entitas;

public interface IAnyAppPausedListener
{
    void OnAnyAppPaused(AppEntity entity);
}

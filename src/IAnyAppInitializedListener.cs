/*
 * Callback for app initialized, receiving only the AppEntity and no extra value.
 */
using Entitas;

public interface IAnyAppInitializedListener
{
    void OnAnyAppInitialized(AppEntity entity);
}

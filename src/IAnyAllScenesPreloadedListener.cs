/*
 * Implemented to be handed the AppEntity through OnAnyAllScenesPreloaded, with no extra value.
 */
using Entitas;

public interface IAnyAllScenesPreloadedListener
{
    void OnAnyAllScenesPreloaded(AppEntity entity);
}

/*
 * Callback for game initialized, raised on an AppEntity rather than a game-side entity.
 */
using Entitas;

public interface IAnyGameInitializedListener
{
    void OnAnyGameInitialized(AppEntity entity);
}

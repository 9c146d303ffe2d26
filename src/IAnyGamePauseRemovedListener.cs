/*
 * Removal counterpart of IAnyGamePauseListener, handed the affected GameStateEntity.
 */
using Entitas;

public interface IAnyGamePauseRemovedListener
{
    void OnAnyGamePauseRemoved(GameStateEntity entity);
}

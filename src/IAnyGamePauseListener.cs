/*
 * Callback for game pause on a GameStateEntity, unlike app pause on AppEntity.
 */
using Entitas;

public interface IAnyGamePauseListener
{
    void OnAnyGamePause(GameStateEntity entity);
}

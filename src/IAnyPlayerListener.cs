/*
 * Callback for the player flag, handed the GameEntity with no value.
 */
using Entitas;

public interface IAnyPlayerListener
{
    void OnAnyPlayer(GameEntity entity);
}

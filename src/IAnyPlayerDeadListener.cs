/*
 * Callback for player dead, handed the GameEntity with no extra value.
 */
using Entitas;

public interface IAnyPlayerDeadListener
{
    void OnAnyPlayerDead(GameEntity entity);
}

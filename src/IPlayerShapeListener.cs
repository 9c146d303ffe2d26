/*
 * Callback receiving a GameEntity and its new PlayerShape.
 */
using Entitas;

public interface IPlayerShapeListener
{
    void OnPlayerShape(GameEntity entity, PlayerShape value);
}

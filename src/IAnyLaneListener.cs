/*
 * Callback receiving a GameEntity and its lane as an int value.
 */
using Entitas;

public interface IAnyLaneListener
{
    void OnAnyLane(GameEntity entity, int value);
}

/*
 * Callback for level transition on a GameEntity, with no extra value.
 */
using Entitas;

public interface ILevelTransitionListener
{
    void OnLevelTransition(GameEntity entity);
}

/*
 * Removal counterpart of ILevelTransitionListener, handed the affected GameEntity.
 */
using Entitas;

public interface ILevelTransitionRemovedListener
{
    void OnLevelTransitionRemoved(GameEntity entity);
}

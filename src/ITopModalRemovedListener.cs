/*
 * Removal counterpart of ITopModalListener, handed the affected GameEntity.
 */
using Entitas;

public interface ITopModalRemovedListener
{
    void OnTopModalRemoved(GameEntity entity);
}

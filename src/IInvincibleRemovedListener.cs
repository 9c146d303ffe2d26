/*
 * Removal counterpart of IInvincibleListener; gets only the GameEntity, no value.
 */
using Entitas;

public interface IInvincibleRemovedListener
{
    void OnInvincibleRemoved(GameEntity entity);
}

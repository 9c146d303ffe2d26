/*
 * Destroyed callback for GameEntity, sharing its method name with IAppDestroyedListener.
 */
using Entitas;

public interface IGameDestroyedListener
{
    void OnDestroyed(GameEntity entity);
}

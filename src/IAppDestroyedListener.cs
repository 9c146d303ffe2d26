/*
 * Destroyed callback for AppEntity; IGameDestroyedListener uses the same method name for
 * GameEntity.
 */
using Entitas;

public interface IAppDestroyedListener
{
    void OnDestroyed(AppEntity entity);
}

/*
 * Callback for top modal on a GameEntity, with no extra value.
 */
using Entitas;

public interface ITopModalListener
{
    void OnTopModal(GameEntity entity);
}

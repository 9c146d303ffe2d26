/*
 * Callback receiving a GameEntity and an int invincible value.
 */
using Entitas;

public interface IInvincibleListener
{
    void OnInvincible(GameEntity entity, int value);
}

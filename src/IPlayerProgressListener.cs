/*
 * Callback receiving a GameEntity and the player progress as a float.
 */
using Entitas;
using UnityEngine;

public interface IPlayerProgressListener
{
    void OnPlayerProgress(GameEntity entity, float value);
}

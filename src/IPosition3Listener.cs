/*
 * Callback receiving a GameEntity and a Unity Vector3 position value.
 */
using Entitas;
using UnityEngine;

public interface IPosition3Listener
{
    void OnPosition3(GameEntity entity, Vector3 value);
}

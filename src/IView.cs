/*
 * Lowercase name and gameObject match Unity component members; Link ties in a GameEntity.
 */
using Entitas;
using UnityEngine;

public interface IView
{
    string name { get; set; }
    GameObject gameObject { get; }

    void Link(Contexts contexts, GameEntity entity);
}

/*
 * Loads an Object by string name; Object here is UnityEngine.Object, not System.Object.
 */
using UnityEngine;

public interface IAssetCache
{
    Object Load(string name);
}

/*
 * Forwards to Unity's Object.Destroy.
 */
using UnityEngine;

public static class ObjectUtils
{
  public static void Destroy(Object obj)
  {
    Object.Destroy(obj);
  }
}

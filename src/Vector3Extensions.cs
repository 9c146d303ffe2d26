/*
 * Returns a copy of a Vector3 with one component replaced. Vector3 is a struct, so the caller's
 * vector is left unchanged.
 */
using UnityEngine;

public static class Vector3Extensions
{
  public static Vector3 SetX(this Vector3 v, float x)
  {
    v.x = x;
    return v;
  }

  public static Vector3 SetY(this Vector3 v, float y)
  {
    v.y = y;
    return v;
  }

  public static Vector3 SetZ(this Vector3 v, float z)
  {
    v.z = z;
    return v;
  }
}

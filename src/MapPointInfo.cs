/*
 * Sample along the map: parameter T, point, and tangent, normal, binormal and left vectors.
 */
using UnityEngine;

public struct MapPointInfo
{
    public float T;
    public Vector3 Point;
    public Vector3 Tangent;
    public Vector3 Normal;
    public Vector3 Binormal;
    public Vector3 Left;
}

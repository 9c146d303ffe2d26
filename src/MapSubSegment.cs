/*
 * Describes a stretch from Start to End at parameter T: four corner points at each end, eight in
 * all, plus a tangent, normal and binormal frame.
 */
using UnityEngine;

public struct MapSubSegment
{
    public float T;
    public Vector3 Start;
    public Vector3 End;
    public Vector3 StartTopLeft;
    public Vector3 StartTopRight;
    public Vector3 StartBottomLeft;
    public Vector3 StartBottomRight;
    public Vector3 EndTopLeft;
    public Vector3 EndTopRight;
    public Vector3 EndBottomLeft;
    public Vector3 EndBottomRight;
    public Vector3 Tangent;
    public Vector3 Normal;
    public Vector3 Binormal;
}

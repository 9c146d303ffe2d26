using UnityEngine;

/// <summary>
/// The component of the segment prefabs. Its path runs through the points, given relative to the
/// segment's position; T 0 is the first point and T 1 the last, spaced by distance along the path.
/// Segments are only moved, never turned, so each path should start and end in the same direction.
/// </summary>
public class MapSegmentView : MonoBehaviour
{
    [SerializeField] private Vector3[] _points;

    public float Length
    {
        get
        {
            var length = 0f;
            for (var i = 1; i < _points.Length; i++)
            {
                length += (_points[i] - _points[i - 1]).magnitude;
            }

            return length;
        }
    }

    /// <summary>
    /// A T above 1 carries on along the last piece of the path, so a player that has just passed
    /// the end keeps moving in a straight line.
    /// </summary>
    public MapPointInfo GetPointInfo(float t)
    {
        var distance = t * Length;
        var i = 0;
        while (i < _points.Length - 2 && distance > (_points[i + 1] - _points[i]).magnitude)
        {
            distance -= (_points[i + 1] - _points[i]).magnitude;
            i++;
        }

        var tangent = (_points[i + 1] - _points[i]).normalized;
        var binormal = Vector3.Cross(Vector3.up, tangent).normalized;

        var pointInfo = new MapPointInfo();
        pointInfo.T = t;
        pointInfo.Point = transform.position + _points[i] + tangent * distance;
        pointInfo.Tangent = tangent;
        pointInfo.Binormal = binormal;
        pointInfo.Normal = Vector3.Cross(tangent, binormal);
        pointInfo.Left = -binormal;
        return pointInfo;
    }
}

/*
 * Pairs a MapSegmentView with a MapPointInfo sample in one struct value.
 */
using UnityEngine;

public struct MapSegmentPointInfo
{
    public MapSegmentView Segment;
    public MapPointInfo PointInfo;
}

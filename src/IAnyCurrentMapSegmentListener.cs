/*
 * Callback receiving a GameEntity and the current MapSegmentView; INextMapSegmentListener gets the
 * next one.
 */
using Entitas;

public interface IAnyCurrentMapSegmentListener
{
    void OnAnyCurrentMapSegment(GameEntity entity, MapSegmentView value);
}

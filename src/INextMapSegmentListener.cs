/*
 * Callback receiving a GameEntity and the next MapSegmentView.
 */
using Entitas;

public interface INextMapSegmentListener
{
    void OnNextMapSegment(GameEntity entity, MapSegmentView value);
}

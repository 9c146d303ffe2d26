/*
 * Callback receiving a GameStateEntity and the current map segment index as an int.
 */
using Entitas;

public interface IAnyCurrentMapSegmentIndexListener
{
    void OnAnyCurrentMapSegmentIndex(GameStateEntity entity, int value);
}

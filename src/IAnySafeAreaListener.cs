/*
 * Callback receiving the AppEntity plus four ints, ordered top, bottom, left, right.
 */
using Entitas;

public interface IAnySafeAreaListener
{
    void OnAnySafeArea(AppEntity entity, int top, int bottom, int left, int right);
}

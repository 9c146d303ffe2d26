/*
 * Callback receiving a GameStateEntity and the score as an int.
 */
using Entitas;

public interface IAnyScoreListener
{
    void OnAnyScore(GameStateEntity entity, int value);
}

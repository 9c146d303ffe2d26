/*
 * Callback for start round on a GameStateEntity, with no extra value.
 */
using Entitas;

public interface IAnyStartRoundListener
{
    void OnAnyStartRound(GameStateEntity entity);
}

using Entitas;

/// <summary>
/// Counts one tick a frame while a round is started and the game is not paused.
/// </summary>
public sealed class TickSystem : IExecuteSystem
{
    private readonly Contexts _contexts;
    public TickSystem(Contexts contexts) => _contexts = contexts;

    public void Execute()
    {
        var gameState = _contexts.gameState;
        if (gameState.isRoundStarted && !gameState.isGamePause)
        {
            gameState.ReplaceTick(gameState.tick.Value + 1);
        }
    }
}

/*
 * Puts the game state back to a fresh round when StartRound is added: score, tick and map segment
 * index go to 0, retries go to the configured count, and RoundStarted is set.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Resets the round state when StartRound is added and marks the round started.
/// </summary>
public sealed class StartRoundSystem : ReactiveSystem<GameStateEntity>
{
    private readonly Contexts _contexts;
    public StartRoundSystem(Contexts contexts) : base(contexts.gameState) => _contexts = contexts;

    protected override ICollector<GameStateEntity> GetTrigger(IContext<GameStateEntity> context) =>
        context.CreateCollector(GameStateMatcher.StartRound.Added());

    protected override bool Filter(GameStateEntity entity) => entity.isStartRound;

    /// <summary>
    /// The collected entities are not read, so several StartRound entities in one frame still reset
    /// the state only once.
    /// </summary>
    protected override void Execute(List<GameStateEntity> entities)
    {
        var gameState = _contexts.gameState;
        gameState.ReplaceScore(0);
        gameState.ReplaceTick(0);
        gameState.ReplaceRetries(_contexts.config.game.Retries);
        gameState.ReplaceCurrentMapSegmentIndex(0);
        gameState.isRoundStarted = true;
    }
}

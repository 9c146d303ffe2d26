/*
 * Watches the game-state context for Score being added and raises the unique Highscore when a
 * collected score exceeds it; an equal score leaves it unchanged.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// A score above the highscore becomes the new highscore.
/// </summary>
public sealed class HighscoreSystem : ReactiveSystem<GameStateEntity>
{
    private readonly Contexts _contexts;
    public HighscoreSystem(Contexts contexts) : base(contexts.gameState) => _contexts = contexts;

    protected override ICollector<GameStateEntity> GetTrigger(IContext<GameStateEntity> context) =>
        context.CreateCollector(GameStateMatcher.Score.Added());

    /// <summary>
    /// The filter drops an entity that lost its score before Execute ran.
    /// </summary>
    protected override bool Filter(GameStateEntity entity) => entity.hasScore;

    protected override void Execute(List<GameStateEntity> entities)
    {
        foreach (var entity in entities)
        {
            // Needs Highscore already set, as HighscoreUserDataSystem's Initialize does; a score
            // of 12 over a highscore of 10 gives 12.
            if (entity.score.Value > _contexts.gameState.highscore.Value)
            {
                _contexts.gameState.ReplaceHighscore(entity.score.Value);
            }
        }
    }
}

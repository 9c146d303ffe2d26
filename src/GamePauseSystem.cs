using System.Collections.Generic;
using Entitas;

/// <summary>
/// Stops game time while GamePause is set and lets it run again when the flag goes.
/// </summary>
public sealed class GamePauseSystem : ReactiveSystem<GameStateEntity>
{
    private readonly Contexts _contexts;
    public GamePauseSystem(Contexts contexts) : base(contexts.gameState) => _contexts = contexts;

    protected override ICollector<GameStateEntity> GetTrigger(IContext<GameStateEntity> context) =>
        context.CreateCollector(GameStateMatcher.GamePause.AddedOrRemoved());

    /// <summary>
    /// Resuming removes the flag, so removed entities must also be handled.
    /// </summary>
    protected override bool Filter(GameStateEntity entity) => true;

    protected override void Execute(List<GameStateEntity> entities) =>
        AppController.TimeProvider.TimeScale = _contexts.gameState.isGamePause ? 0 : 1;
}

using System.Collections.Generic;
using Entitas;

/// <summary>
/// Spawns the player when a round starts and moves it along the current segment on each tick.
/// </summary>
public sealed class PlayerFeature : Feature
{
    public PlayerFeature(Contexts contexts)
    {
        Add(new SpawnPlayerSystem(contexts));
        Add(new MovePlayerSystem(contexts));
    }
}

/// <summary>
/// There is one player entity; a later round starts it over.
/// </summary>
public sealed class SpawnPlayerSystem : ReactiveSystem<GameStateEntity>
{
    private readonly Contexts _contexts;
    public SpawnPlayerSystem(Contexts contexts) : base(contexts.gameState) => _contexts = contexts;

    protected override ICollector<GameStateEntity> GetTrigger(IContext<GameStateEntity> context) =>
        context.CreateCollector(GameStateMatcher.StartRound.Added());

    protected override bool Filter(GameStateEntity entity) => entity.isStartRound;

    protected override void Execute(List<GameStateEntity> entities)
    {
        var config = _contexts.config.game;
        var player = _contexts.game.playerEntity ?? _contexts.game.CreateEntity();
        player.isPlayer = true;
        player.ReplaceAsset(Res.Player);
        player.ReplaceLane(config.PlayerSpawnLane);
        player.ReplacePlayerShape(PlayerShape.Sphere);
        player.ReplacePlayerVelocity(config.PlayerSpeed);
        player.ReplacePlayerProgress(0);
        player.ReplaceInvincible(config.PlayerInvincible);
    }
}

/// <summary>
/// On each tick the player speeds up, moves on by its velocity over the segment's length, and
/// takes its place on its lane; invincibility counts down by one a tick and goes at 0.
/// </summary>
public sealed class MovePlayerSystem : ReactiveSystem<GameStateEntity>
{
    private readonly Contexts _contexts;
    public MovePlayerSystem(Contexts contexts) : base(contexts.gameState) => _contexts = contexts;

    protected override ICollector<GameStateEntity> GetTrigger(IContext<GameStateEntity> context) =>
        context.CreateCollector(GameStateMatcher.Tick.Added());

    protected override bool Filter(GameStateEntity entity) => entity.hasTick;

    protected override void Execute(List<GameStateEntity> entities)
    {
        var config = _contexts.config.game;
        var deltaTime = AppController.TimeProvider.DeltaTime;
        var player = _contexts.game.playerEntity;
        var segment = _contexts.game.currentMapSegment.Value;

        var velocity = player.playerVelocity.Value + config.PlayerSpeedIncrease * deltaTime;
        var progress = player.playerProgress.Value + velocity * deltaTime / segment.Length;
        var pointInfo = segment.GetPointInfo(progress);
        player.ReplacePlayerVelocity(velocity);
        player.ReplacePlayerProgress(progress);
        player.ReplacePosition3(pointInfo.Point + pointInfo.Left * player.lane.Value + pointInfo.Normal * config.PlayerPositionY);

        if (player.hasInvincible)
        {
            var invincible = player.invincible.Value - 1;
            if (invincible > 0)
            {
                player.ReplaceInvincible(invincible);
            }
            else
            {
                player.RemoveInvincible();
            }
        }
    }
}

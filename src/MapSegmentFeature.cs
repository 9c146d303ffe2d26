using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// Lays the map out two segments ahead: the one the player is on and the next, placed at its end.
/// </summary>
public sealed class MapSegmentFeature : Feature
{
    public MapSegmentFeature(Contexts contexts)
    {
        Add(new CreateMapSegmentsSystem(contexts));
        Add(new AdvanceMapSegmentSystem(contexts));
    }

    /// <summary>
    /// A random segment prefab, copied and placed at the end of the given segment (or left where
    /// the prefab puts it when there is none).
    /// </summary>
    public static MapSegmentView CreateSegment(Contexts contexts, MapSegmentView previous)
    {
        var segment = Object.Instantiate(RandomService.App.Element(contexts.config.game.SegmentPrefabs));
        if (previous != null)
        {
            segment.transform.position = previous.GetPointInfo(1).Point;
        }

        return segment;
    }
}

/// <summary>
/// When a round starts, the current and next segments are made; those of an earlier round go.
/// </summary>
public sealed class CreateMapSegmentsSystem : ReactiveSystem<GameStateEntity>
{
    private readonly Contexts _contexts;
    public CreateMapSegmentsSystem(Contexts contexts) : base(contexts.gameState) => _contexts = contexts;

    protected override ICollector<GameStateEntity> GetTrigger(IContext<GameStateEntity> context) =>
        context.CreateCollector(GameStateMatcher.StartRound.Added());

    protected override bool Filter(GameStateEntity entity) => entity.isStartRound;

    protected override void Execute(List<GameStateEntity> entities)
    {
        var game = _contexts.game;
        if (game.hasCurrentMapSegment)
        {
            Object.Destroy(game.currentMapSegment.Value.gameObject);
            Object.Destroy(game.nextMapSegment.Value.gameObject);
        }

        var current = MapSegmentFeature.CreateSegment(_contexts, null);
        var next = MapSegmentFeature.CreateSegment(_contexts, current);
        game.ReplaceCurrentMapSegment(current);
        game.ReplaceNextMapSegment(next);
    }
}

/// <summary>
/// When the player's progress passes 1, the next segment becomes the current one, a new next is
/// made and the old segment goes. The progress left over is carried onto the new segment.
/// </summary>
public sealed class AdvanceMapSegmentSystem : ReactiveSystem<GameEntity>
{
    private readonly Contexts _contexts;
    public AdvanceMapSegmentSystem(Contexts contexts) : base(contexts.game) => _contexts = contexts;

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) =>
        context.CreateCollector(GameMatcher.PlayerProgress.Added());

    protected override bool Filter(GameEntity entity) => entity.hasPlayerProgress && entity.playerProgress.Value >= 1;

    protected override void Execute(List<GameEntity> entities)
    {
        var game = _contexts.game;
        foreach (var entity in entities)
        {
            var old = game.currentMapSegment.Value;
            var current = game.nextMapSegment.Value;
            game.ReplaceCurrentMapSegment(current);
            game.ReplaceNextMapSegment(MapSegmentFeature.CreateSegment(_contexts, current));
            Object.Destroy(old.gameObject);

            entity.ReplacePlayerProgress((entity.playerProgress.Value - 1) * old.Length / current.Length);
            _contexts.gameState.ReplaceCurrentMapSegmentIndex(_contexts.gameState.currentMapSegmentIndex.Value + 1);
        }
    }
}

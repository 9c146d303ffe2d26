/*
 * Keeps the highscore in PlayerPrefs under one key: Initialize loads it into the game-state
 * context, with 0 when nothing is stored, and each later Highscore addition writes the current
 * value back.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// Restores the highscore at start-up and saves it on every change.
/// </summary>
public sealed class HighscoreUserDataSystem : ReactiveSystem<GameStateEntity>, IInitializeSystem
{
    private readonly Contexts _contexts;
    public HighscoreUserDataSystem(Contexts contexts) : base(contexts.gameState) => _contexts = contexts;

    protected override ICollector<GameStateEntity> GetTrigger(IContext<GameStateEntity> context) =>
        context.CreateCollector(GameStateMatcher.Highscore.Added());

    protected override bool Filter(GameStateEntity entity) => entity.hasHighscore;

    /// <summary>
    /// Must run before anything reads highscore.Value, such as HighscoreSystem or MainMenuView's
    /// Link.
    /// </summary>
    public void Initialize() =>
        _contexts.gameState.ReplaceHighscore(PlayerPrefs.GetInt("GameKit.Game.Highscore", 0));

    /// <summary>
    /// Writes the context's value rather than each entity's, since Highscore is unique.
    /// </summary>
    protected override void Execute(List<GameStateEntity> entities) =>
        PlayerPrefs.SetInt("GameKit.Game.Highscore", _contexts.gameState.highscore.Value);
}

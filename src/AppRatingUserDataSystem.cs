/*
 * Keeps the rated flag in PlayerPrefs. It loads the stored value at startup and writes it back
 * whenever the flag is added or removed.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public sealed class AppRatingUserDataSystem : ReactiveSystem<AppEntity>, IInitializeSystem
{
    private readonly Contexts _contexts;
    public AppRatingUserDataSystem(Contexts contexts) : base(contexts.app) => _contexts = contexts;

    protected override ICollector<AppEntity> GetTrigger(IContext<AppEntity> context) =>
        context.CreateCollector(AppMatcher.AppRated.AddedOrRemoved());

    /// <summary>
    /// A removed flag leaves the entity without it, so the filter cannot require the flag.
    /// </summary>
    protected override bool Filter(AppEntity entity) => true;

    public void Initialize()
    {
        // Stored as 1 or 0. A missing key defaults to 0, which means not rated.
        bool isAppRated = PlayerPrefs.GetInt("GameKit.AppRating.IsAppRated", 0) == 1;
        _contexts.app.isAppRated = isAppRated;
    }

    /// <summary>
    /// Writes the current context flag instead of reading the collected entities.
    /// </summary>
    protected override void Execute(List<AppEntity> entities) => 
        PlayerPrefs.SetInt("GameKit.AppRating.IsAppRated", _contexts.app.isAppRated ? 1 : 0);
}

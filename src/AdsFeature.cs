using System.Collections.Generic;
using Entitas;

/// <summary>
/// Runs the banner and passes the app's pause on to the ad provider kept by AppController.
/// Interstitials and rewarded videos are shown only when asked for; no system here asks.
/// </summary>
public sealed class AdsFeature : Feature
{
    public AdsFeature(Contexts contexts)
    {
        Add(new ShowBannerSystem(contexts));
        Add(new DestroyBannerSystem(contexts));
        Add(new AdsAppPauseSystem(contexts));
    }
}

public sealed class ShowBannerSystem : IInitializeSystem
{
    private readonly Contexts _contexts;
    private readonly IAdProvider _adProvider;

    public ShowBannerSystem(Contexts contexts)
    {
        _contexts = contexts;
        _adProvider = AppController.AdProvider;
    }

    public void Initialize()
    {
        if (_contexts.app.isAdsDisabled == false)
        {
            _adProvider.ShowBanner();
        }
    }
}

public sealed class DestroyBannerSystem : ReactiveSystem<AppEntity>
{
    private readonly IAdProvider _adProvider;
    public DestroyBannerSystem(Contexts contexts) : base(contexts.app) => _adProvider = AppController.AdProvider;

    protected override ICollector<AppEntity> GetTrigger(IContext<AppEntity> context) =>
        context.CreateCollector(AppMatcher.AdsDisabled);

    protected override bool Filter(AppEntity entity) => entity.isAdsDisabled;

    protected override void Execute(List<AppEntity> entities) => _adProvider.DestroyBanner();
}

public sealed class AdsAppPauseSystem : ReactiveSystem<AppEntity>
{
    private readonly Contexts _contexts;
    private readonly IAdProvider _adProvider;

    public AdsAppPauseSystem(Contexts contexts) : base(contexts.app)
    {
        _contexts = contexts;
        _adProvider = AppController.AdProvider;
    }

    /// <summary>
    /// Added or removed, so resuming is passed on as well as pausing.
    /// </summary>
    protected override ICollector<AppEntity> GetTrigger(IContext<AppEntity> context) =>
        context.CreateCollector(AppMatcher.AppPaused.AddedOrRemoved());

    protected override bool Filter(AppEntity entity) => true;

    protected override void Execute(List<AppEntity> entities) =>
        _adProvider.OnApplicationPause(_contexts.app.isAppPaused);
}

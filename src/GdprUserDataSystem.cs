/*
 * Keeps the consent value in PlayerPrefs. At startup it loads the stored value, falling back to a
 * default that depends on whether the user is affected. Each time consent is set or replaced, it
 * writes the value back.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public sealed class GdprUserDataSystem : ReactiveSystem<AppEntity>, IInitializeSystem
{
    private readonly Contexts _contexts;
    
    public GdprUserDataSystem(Contexts contexts) : base(contexts.app) => _contexts = contexts;
    
    protected override ICollector<AppEntity> GetTrigger(IContext<AppEntity> context) =>
        context.CreateCollector(AppMatcher.Gdpr);

    /// <summary>
    /// Collected entities that lost the component are skipped.
    /// </summary>
    protected override bool Filter(AppEntity entity) => entity.hasGdpr;
    
    public void Initialize()
    {
        // The affected flag must already be set when this runs. Affected users default to
        // RequiresUserInput, and others default to OptIn.
        GdprConsent consent = _contexts.app.isUserAffectedByGdpr
            ? GdprConsent.RequiresUserInput
            : GdprConsent.OptIn;

        // The enum is stored as its int value and cast back on load.
        int index = PlayerPrefs.GetInt("GameKit.Gdpr.Consent", (int) consent);
        _contexts.app.SetGdpr((GdprConsent) index);
    }

    protected override void Execute(List<AppEntity> entities) =>
        PlayerPrefs.SetInt("GameKit.Gdpr.Consent", (int) _contexts.app.gdpr.Value);
}

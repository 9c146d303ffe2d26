/*
 * Turns a stored or chosen consent into the one-time continue decision. It reacts to consent being
 * set and ignores the state where user input is still pending.
 */
using System.Collections.Generic;
using Entitas;

public sealed class ContinueWithGdprConsentSystem : ReactiveSystem<AppEntity>
{
    private readonly Contexts _contexts;
    public ContinueWithGdprConsentSystem(Contexts contexts) : base(contexts.app) => _contexts = contexts;

    protected override ICollector<AppEntity> GetTrigger(IContext<AppEntity> context) =>
        context.CreateCollector(AppMatcher.Gdpr);

    /// <summary>
    /// The decision can be set only once. A RequiresUserInput consent waits until the user replaces
    /// it.
    /// </summary>
    protected override bool Filter(AppEntity entity) => entity.hasGdpr &&
                                                        _contexts.app.hasContinueWithGdprConsent == false &&
                                                        entity.gdpr.Value != GdprConsent.RequiresUserInput;

    protected override void Execute(List<AppEntity> entities)
    {
        // OptIn gives true and OptOut gives false. RequiresUserInput never gets this far.
        bool continueWithGdprConsent = _contexts.app.gdpr.Value != GdprConsent.OptOut;
        _contexts.app.SetContinueWithGdprConsent(continueWithGdprConsent);
    }
}

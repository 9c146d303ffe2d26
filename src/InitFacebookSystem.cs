/*
 * Holds a pending-initialization entity from startup until the consent decision has been handled.
 * With consent granted, the entity is released once the SDK is ready. Without consent, it is
 * released right away. The entity is looked up by this system instance.
 */
using System.Collections.Generic;
using Entitas;
using Facebook.Unity;

public sealed class InitFacebookSystem : ReactiveSystem<AppEntity>, IInitializeSystem
{
    private readonly Contexts _contexts;
    public InitFacebookSystem(Contexts contexts) : base(contexts.app) => _contexts = contexts;

    protected override ICollector<AppEntity> GetTrigger(IContext<AppEntity> context) =>
        context.CreateCollector(AppMatcher.ContinueWithGdprConsent);

    protected override bool Filter(AppEntity entity) => entity.hasContinueWithGdprConsent;

    /// <summary>
    /// Registering at startup makes the pending entity exist before any decision arrives.
    /// </summary>
    public void Initialize() => 
        _contexts.app.CreateEntity().AddPendingInitialization(this);

    protected override void Execute(List<AppEntity> entities)
    {
        // The ?. calls below do nothing if no pending entity is found.
        AppEntity pendingEntity = _contexts.app.GetEntityWithPendingInitialization(this);

        if (_contexts.app.continueWithGdprConsent.Value)
        {
            if (FB.IsInitialized == false)
            {
                // The completion callback does not destroy the entity directly. It queues the
                // destroy through the main-thread dispatcher.
                FB.Init(() => _contexts.app.mainThreadDispatcher.Value.Queue(() => pendingEntity?.Destroy()));
            }
            else
            {
                pendingEntity?.Destroy();
            }
        }
        else
        {
            // Declining consent still releases the pending entity, so the SDK is never
            // initialized.
            pendingEntity?.Destroy();
        }
    }
}

/*
 * Builds the app's ordered pipeline of Entitas systems; a Feature runs its children in the order
 * they were added, so logic and service setup run first, then view creation and audio, then event
 * dispatch, then cleanup. The two barriers are empty Features stored on the app context, and any
 * system added to one later runs at that exact point in the order.
 */
using Entitas;
using System.Threading;

public sealed class AppSystems : Feature
{
    public AppSystems(Contexts contexts, Thread mainThread)
    {
        Add(new LoggingSystem(contexts));

        Add(new LocalizationSystems(contexts));
        Add(new ThemeUserDataSystem(contexts));
        Add(new AppRatingUserDataSystem(contexts));
        Add(new AdsFeature(contexts));
        Add(new VibrationUserDataSystem(contexts));

        Add(new GdprFeature(contexts));

        Add(new AsyncLoadingSystem(contexts));
        Add(new InitFacebookSystem(contexts));
        Add(new TrackingSystem(contexts));
        Add(new SessionFeature(contexts));
        Add(new QueueOnMainThreadSystem(contexts, mainThread));
        Add(new AllServicesInitializedSystem(contexts));
        Add(new SceneFeature(contexts));
        Add(new AppInitializedSystem(contexts));

        Add(new SafeAreaSystem(contexts));

        // Sits after the safe-area system and before views are added from resources.
        var viewBarrier = new Feature("ViewBarrier");
        contexts.app.SetAppSystemsViewBarrier(viewBarrier);
        Add(viewBarrier);

        Add(new AddViewFromResourcesSystem(contexts));
        Add(new AudioSystems(contexts));
        Add(new TapticFeedbackSystem(contexts));

        Add(new AppEventSystems(contexts));
        Add(new ConfigEventSystems(contexts));
        Add(new GameEventSystems(contexts));
        Add(new AudioEventSystems(contexts));

        Add(new AppCleanupSystems(contexts));
        Add(new GameCleanupSystems(contexts));
        Add(new AudioCleanupSystems(contexts));

        // Last in the pipeline, after every event and cleanup system.
        var afterEventsBarrier = new Feature("AfterEventsBarrier");
        contexts.app.SetAppSystemsAfterEventsBarrier(afterEventsBarrier);
        Add(afterEventsBarrier);
    }
}

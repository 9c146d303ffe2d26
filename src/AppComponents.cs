/*
 * Declares the components of the app context, and the attributes set what each one gets. Unique
 * keeps a component on at most one entity. Event gives Any or Self listeners that are called when
 * the component is added or removed. Cleanup destroys the entity holding the component when
 * cleanup runs, and a field-less component becomes a boolean flag on AppEntity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// The two Event attributes give AdsDisabled listeners for both directions, so code can react when
/// ads are turned off and when they come back.
/// </summary>
[App, Unique, Event(EventTarget.Any, EventType.Added)]
[Event(EventTarget.Any, EventType.Removed)]
public sealed class AdsDisabledComponent : IComponent { }

[App, Unique, FlagPrefix("are"), Event(EventTarget.Any, EventType.Added)]
public sealed class AllScenesPreloadedComponent : IComponent { }

[App, Unique, FlagPrefix("are"), Event(EventTarget.Any, EventType.Added)]
public sealed class AllServicesInitializedComponent : IComponent { }

[App]
public sealed class AsyncOperationComponent : IComponent
{
    public UnityEngine.AsyncOperation Value;
}

/// <summary>
/// Shared by the app and game contexts. The DestroyEntity cleanup mode destroys any entity holding
/// this component when cleanup runs, and AppController runs cleanup right after each execution.
/// </summary>
[App, Game, Event(EventTarget.Self, EventType.Added), Cleanup(CleanupMode.DestroyEntity)]
public sealed class DestroyedComponent : IComponent { }

[App, Unique]
public sealed class InterstitialsSeenComponent : IComponent
{
    public int Value;
}

[App, Unique]
public sealed class LastInterstitialComponent : IComponent
{
    public System.DateTime Value;
}

[App, Unique]
public sealed class MainCameraComponent : IComponent
{
    public UnityEngine.Camera Value;
}

[App, Unique]
public sealed class MainThreadDispatcherComponent : IComponent
{
    public MainThreadDispatcher Value;
}

[App]
public sealed class PendingInitializationComponent : IComponent
{
    /// <summary>
    /// The primary index lets each key object mark at most one entity. AllServicesInitializedSystem
    /// sets AllServicesInitialized only once no entity in the app context holds this component.
    /// </summary>
    [PrimaryEntityIndex]
    public object Value;
}

[App, Unique]
public sealed class PreloadingComponent : IComponent { }

[App, Unique, Event(EventTarget.Any, EventType.Added)]
public sealed class ProgressComponent : IComponent
{
    public float Value;
}

[App, Unique, Event(EventTarget.Any, EventType.Added)]
[Event(EventTarget.Any, EventType.Removed)]
public sealed class RewardedVideoAvailableComponent : IComponent { }

[App, Unique, Event(EventTarget.Any, EventType.Added)]
public sealed class SafeAreaComponent : IComponent
{
    public int Top;
    public int Bottom;
    public int Left;
    public int Right;
}

[App]
public sealed class SceneBuildIndexComponent : IComponent
{
    public int Value;
}

[App]
public sealed class SceneComponent : IComponent
{
    public UnityEngine.SceneManagement.Scene Value;
}

[App, Unique]
public sealed class SessionStartComponent : IComponent
{
    public System.DateTime Value;
}

[App, Unique]
public sealed class ShowingAdComponent : IComponent { }

[App, Unique]
public sealed class SkippedInterstitialComponent : IComponent
{
    public int Value;
}

[App, Cleanup(CleanupMode.DestroyEntity)]
public sealed class TapticImpactFeedbackComponent : IComponent
{
    public ImpactFeedback Value;
}

[App, Cleanup(CleanupMode.DestroyEntity)]
public sealed class TapticNotificationFeedbackComponent : IComponent
{
    public NotificationFeedback Value;
}

[App, Cleanup(CleanupMode.DestroyEntity)]
public sealed class TapticSelectionFeedbackComponent : IComponent { }

/// <summary>
/// The Id of the current theme config.
/// </summary>
[App, Unique]
public sealed class ThemeComponent : IComponent
{
    public string Value;
}

[App, Unique, Event(EventTarget.Any, EventType.Added)]
[Event(EventTarget.Any, EventType.Removed)]
public sealed class VibrationEnabledComponent : IComponent { }

/*
 * Declares the unique app components behind the consent flow: stored consent, the decision derived
 * from it, and two flags.
 */
using Entitas.CodeGeneration.Attributes;

[App, Unique]
[Event(EventTarget.Any, EventType.Added)]
public sealed class GameInitializedComponent : Entitas.IComponent { }

[App, Unique]
[Event(EventTarget.Any, EventType.Added)]
public sealed class ContinueWithGdprConsentComponent : Entitas.IComponent
{
    /// <summary>
    /// True unless the consent is OptOut, as set by ContinueWithGdprConsentSystem.
    /// </summary>
    public bool Value;
}

[App, Unique]
public sealed class GdprComponent : Entitas.IComponent
{
    public GdprConsent Value;
}

/// <summary>
/// When present at startup, the default consent becomes RequiresUserInput.
/// </summary>
[App, Unique]
public sealed class UserAffectedByGdprComponent : Entitas.IComponent { }

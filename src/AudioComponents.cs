/*
 * Declares the audio context's components: one-shot sound requests, the shared source, the current
 * music, the mute flag and per-request volume.
 */
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

/// <summary>
/// Entities carrying a clip are destroyed by the generated cleanup, so each one acts as a single
/// play request.
/// </summary>
[Audio, Cleanup(CleanupMode.DestroyEntity)] 
public sealed class AudioComponent : Entitas.IComponent
{
    public AudioClip Value;
}

[Audio, Unique]
public sealed class AudioSourceComponent : Entitas.IComponent
{
    public UnityEngine.AudioSource Value;
}

[Audio, Unique]
public sealed class MusicComponent : Entitas.IComponent
{
    public AudioClip Value;
}

[Audio, Unique]
[Event(EventTarget.Any, EventType.Added)]
[Event(EventTarget.Any, EventType.Removed)]
public sealed class MutedComponent : Entitas.IComponent { }

/// <summary>
/// Not unique, because each request entity can carry its own volume.
/// </summary>
[Audio]
public sealed class VolumeComponent : Entitas.IComponent
{
    public float Value;
}

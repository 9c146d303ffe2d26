/*
 * Plays each sound request as a one-shot on the shared source. Requests arriving while muted are
 * dropped.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public sealed class PlayAudioSystem : ReactiveSystem<AudioEntity>
{
    private readonly Contexts _contexts;
    /// <summary>
    /// Holds the clips played in the current batch. It is emptied after each batch.
    /// </summary>
    private readonly HashSet<AudioClip> _alreadyPlayed = new HashSet<AudioClip>();
    
    public PlayAudioSystem(Contexts contexts) : base(contexts.audio) => _contexts = contexts;

    protected override ICollector<AudioEntity> GetTrigger(IContext<AudioEntity> context) => 
        context.CreateCollector(AudioMatcher.Audio);

    /// <summary>
    /// While muted, requests are filtered out, and the cleanup later destroys their entities.
    /// </summary>
    protected override bool Filter(AudioEntity entity) => entity.hasAudio && _contexts.audio.isMuted == false;

    protected override void Execute(List<AudioEntity> entities)
    {
        AudioSource audioSource = _contexts.audio.audioSource.Value;

        foreach (AudioEntity entity in entities)
        {
            AudioClip audioClip = entity.audio.Value;
            // A clip requested twice in one batch plays once, and the first request's volume wins.
            // For example, A at 0.5, A at 1 and B give A at 0.5 and B at 1.
            if (_alreadyPlayed.Add(audioClip))
                audioSource.PlayOneShot(audioClip, entity.hasVolume ? entity.volume.Value : 1);
        }

        _alreadyPlayed.Clear();
    }
}

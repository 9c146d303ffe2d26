/*
 * Starts the shared source on the current music clip each time music is set or replaced.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public sealed class PlayMusicSystem : ReactiveSystem<AudioEntity>
{
    private readonly Contexts _contexts;
    public PlayMusicSystem(Contexts contexts) : base(contexts.audio) => _contexts = contexts;

    protected override ICollector<AudioEntity> GetTrigger(IContext<AudioEntity> context) => 
        context.CreateCollector(AudioMatcher.Music);

    /// <summary>
    /// Skips entities whose music was removed again before this ran.
    /// </summary>
    protected override bool Filter(AudioEntity entity) => entity.hasMusic;

    protected override void Execute(List<AudioEntity> entities)
    {
        AudioClip music = _contexts.audio.music.Value;
        // Comparing with default uses Unity's equality, so a null or destroyed clip is skipped.
        if (music != default)
        {
            AudioSource audioSource = _contexts.audio.audioSource.Value;
            audioSource.clip = music;
            // Play restarts from the beginning even when the clip is unchanged.
            audioSource.Play();
        }
    }
}

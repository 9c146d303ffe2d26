/*
 * Destroys every audio-context entity that has the Audio component on each cleanup pass.
 */
using System.Collections.Generic;
using Entitas;

public sealed class DestroyAudioAudioSystem : ICleanupSystem {

    readonly IGroup<AudioEntity> _group;
    readonly List<AudioEntity> _buffer = new List<AudioEntity>();

    public DestroyAudioAudioSystem(Contexts contexts) {
        _group = contexts.audio.GetGroup(AudioMatcher.Audio);
    }

    public void Cleanup() {
        // Snapshot into the reused buffer first, because each Destroy removes the entity from the
        // group.
        foreach (var e in _group.GetEntities(_buffer)) {
            e.Destroy();
        }
    }
}

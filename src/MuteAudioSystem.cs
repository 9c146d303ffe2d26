/*
 * Mirrors the muted flag onto the shared audio source whenever the flag is added or removed.
 */
using System.Collections.Generic;
using Entitas;

public sealed class MuteAudioSystem : ReactiveSystem<AudioEntity>
{
    private readonly Contexts _contexts;
    public MuteAudioSystem(Contexts contexts) : base(contexts.audio) => _contexts = contexts;
    
    protected override ICollector<AudioEntity> GetTrigger(IContext<AudioEntity> context) => 
        context.CreateCollector(AudioMatcher.Muted.AddedOrRemoved());

    /// <summary>
    /// Accepts removals as well, since a removed flag leaves nothing to check on the entity.
    /// </summary>
    protected override bool Filter(AudioEntity entity) => true;

    protected override void Execute(List<AudioEntity> entities) =>
        _contexts.audio.audioSource.Value.mute = _contexts.audio.isMuted;
}

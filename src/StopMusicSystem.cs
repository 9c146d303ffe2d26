/*
 * Stops the shared source when the music component is removed.
 */
using System.Collections.Generic;
using Entitas;

public sealed class StopMusicSystem : ReactiveSystem<AudioEntity>
{
    private readonly Contexts _contexts;
    public StopMusicSystem(Contexts contexts) : base(contexts.audio) => _contexts = contexts;

    protected override ICollector<AudioEntity> GetTrigger(IContext<AudioEntity> context) => context.CreateCollector(
        AudioMatcher.Music.Removed());

    /// <summary>
    /// Entities holding music again at Execute time are skipped, so only an actual removal stops
    /// playback.
    /// </summary>
    protected override bool Filter(AudioEntity entity) => entity.hasMusic == false;

    protected override void Execute(List<AudioEntity> entities) =>
        _contexts.audio.audioSource.Value.Stop();
}

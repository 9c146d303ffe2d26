/*
 * Keeps the muted flag in PlayerPrefs. It loads the flag at startup and saves it on every add or
 * remove.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public sealed class MutedUserDataSystem : ReactiveSystem<AudioEntity>, IInitializeSystem
{
    private readonly Contexts _contexts;
    public MutedUserDataSystem(Contexts contexts) : base(contexts.audio) => _contexts = contexts;
    
    protected override ICollector<AudioEntity> GetTrigger(IContext<AudioEntity> context) => 
        context.CreateCollector(AudioMatcher.Muted.AddedOrRemoved());

    protected override bool Filter(AudioEntity entity) => true;
    
    public void Initialize()
    {
        // 1 means muted. A missing key defaults to 0, which means unmuted.
        bool isMuted = PlayerPrefs.GetInt("GameKit.Audio.Muted", 0) == 1;
        _contexts.audio.isMuted = isMuted;
    }

    protected override void Execute(List<AudioEntity> entities) => 
        PlayerPrefs.SetInt("GameKit.Audio.Muted", _contexts.audio.isMuted ? 1 : 0);
}

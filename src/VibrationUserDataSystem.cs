/*
 * Keeps the app's vibration flag in PlayerPrefs. Initialize loads the stored value, which defaults
 * to 1 (enabled), into the app context. The reactive part writes the flag back whenever it is set
 * or cleared.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public sealed class VibrationUserDataSystem : ReactiveSystem<AppEntity>, IInitializeSystem
{
    private readonly Contexts _contexts;
    
    public VibrationUserDataSystem(Contexts contexts) : base(contexts.app)
    {
        _contexts = contexts;
    }
    
    protected override ICollector<AppEntity> GetTrigger(IContext<AppEntity> context)
    {
        return context.CreateCollector(AppMatcher.VibrationEnabled.AddedOrRemoved());
    }

    protected override bool Filter(AppEntity entity)
    {
        // Every collected change is kept, since both enabling and disabling must be saved.
        return true;
    }
    
    public void Initialize()
    {
        var vibrationEnabled = PlayerPrefs.GetInt("GameKit.Vibration.Enabled", 1);
        _contexts.app.isVibrationEnabled = vibrationEnabled == 1;
    }

    protected override void Execute(List<AppEntity> entities)
    {
        // The context flag is read rather than each entity's, so several changes in one frame
        // still save only the final state.
        PlayerPrefs.SetInt("GameKit.Vibration.Enabled", _contexts.app.isVibrationEnabled ? 1 : 0);
    }
}

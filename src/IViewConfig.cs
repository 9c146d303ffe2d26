/*
 * View tuning: score label punch scale and duration, count-up duration, and player lane switch
 * duration.
 */
using Entitas.CodeGeneration.Attributes;
using GameKit;
using UnityEngine;

[Config]
[ComponentName("ViewConfig")]
[Unique]
[ScriptableConfig]
public interface IViewConfig
{
    [ConfigHeader("Game UI")]
    Vector3 ScoreLabelPunchScale { get; }
    float ScoreLabelPunchDuration { get; }
    float ScoreLabelCountUpDuration { get; }

    [ConfigHeader("Player")]
    float PlayerLaneSwitchDuration { get; }
}

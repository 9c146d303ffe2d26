/*
 * Read-only gameplay tuning grouped by ConfigHeader: ad-free allowances, continue retries, map
 * segment prefabs and player movement values. Marked Unique, which in Entitas permits one such
 * component per context.
 */
using Entitas.CodeGeneration.Attributes;
using GameKit;
using UnityEngine;

[Config]
[ComponentName("GameConfig")]
[Unique]
[ScriptableConfig]
public interface IGameConfig
{
    [ConfigHeader("Ads")]
    int AdFreeSeconds { get; }
	int AdFreeSkips { get; }

    [ConfigHeader("Continue")]
    int Retries { get; }

    [ConfigHeader("Segments")]
    MapSegmentView[] SegmentPrefabs { get; }

    [ConfigHeader("Player")]
    float PlayerSpeed { get; }
    int PlayerPositionY { get; }
    int PlayerSpawnLane { get; }
    int PlayerInvincible { get; }
    float PlayerSpeedIncrease { get; }
	float PlayerShapeShiftJumpForce { get; }
}

/*
 * A ScriptableObject asset, made from the editor's Create menu under the path in CreateAssetMenu,
 * that stores the game's tuning values. Each private serialized field is kept in the asset and
 * returned unchanged, with no range checks, by the IGameConfig getter of the same name.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "GameKit/Configs/Game Config")]
public class ScriptableGameConfig : ScriptableObject, IGameConfig
{
    [Header("Ads"), SerializeField]
    private int _adFreeSeconds;

    [SerializeField]
    private int _adFreeSkips;

    [Header("Continue"), SerializeField]
    private int _retries;

    [Header("Segments"), SerializeField]
    private MapSegmentView[] _segmentPrefabs;

    [Header("Player"), SerializeField]
    private float _playerSpeed;

    [SerializeField]
    private int _playerPositionY;

    [SerializeField]
    private int _playerSpawnLane;

    [SerializeField]
    private int _playerInvincible;

    [SerializeField]
    private float _playerSpeedIncrease;

    [SerializeField]
    private float _playerShapeShiftJumpForce;

    public int AdFreeSeconds => _adFreeSeconds;

    public int AdFreeSkips => _adFreeSkips;

    /// <summary>
    /// StartRoundSystem copies this value into the game state's Retries at each round start.
    /// </summary>
    public int Retries => _retries;

    /// <summary>
    /// Returns the serialized array itself, not a copy.
    /// </summary>
    public MapSegmentView[] SegmentPrefabs => _segmentPrefabs;

    public float PlayerSpeed => _playerSpeed;

    public int PlayerPositionY => _playerPositionY;

    public int PlayerSpawnLane => _playerSpawnLane;

    public int PlayerInvincible => _playerInvincible;

    public float PlayerSpeedIncrease => _playerSpeedIncrease;

    public float PlayerShapeShiftJumpForce => _playerShapeShiftJumpForce;
}

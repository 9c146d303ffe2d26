/*
 * A ScriptableObject asset, made from the editor's Create menu under the path in CreateAssetMenu,
 * that holds scale and duration values for view animations. Each value is returned unchanged by
 * the IViewConfig getter of the same name.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "GameKit/Configs/View Config")]
public class ScriptableViewConfig : ScriptableObject, IViewConfig
{
    [Header("Game UI"), SerializeField]
    private Vector3 _scoreLabelPunchScale;

    [SerializeField]
    private float _scoreLabelPunchDuration;

    [SerializeField]
    private float _scoreLabelCountUpDuration;

    [Header("Player"), SerializeField]
    private float _playerLaneSwitchDuration;

    public Vector3 ScoreLabelPunchScale => _scoreLabelPunchScale;

    public float ScoreLabelPunchDuration => _scoreLabelPunchDuration;

    public float ScoreLabelCountUpDuration => _scoreLabelCountUpDuration;

    public float PlayerLaneSwitchDuration => _playerLaneSwitchDuration;
}

/*
 * Unity asset holding a start index and an end index set in the Inspector, exposed read-only
 * through ISceneConfig.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "GameKit/Configs/Scene Config")]
public class ScriptableSceneConfig : ScriptableObject, ISceneConfig
{
    [SerializeField]
    private int _startIndex;

    [SerializeField]
    private int _endIndex;

    public int StartIndex => _startIndex;

    public int EndIndex => _endIndex;
}

/*
 * Unity asset, created from the GameKit/Configs menu, holding a target frame rate and a logging
 * host and port set in the Inspector, exposed read-only through IAppConfig.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "GameKit/Configs/App Config")]
public class ScriptableAppConfig : ScriptableObject, IAppConfig
{
    [Header("App"), SerializeField]
    private int _targetFrameRate;

    [Header("Logging"), SerializeField]
    private string _loggingHost;

    [SerializeField]
    private int _loggingPort;

    public int TargetFrameRate => _targetFrameRate;

    public string LoggingHost => _loggingHost;

    public int LoggingPort => _loggingPort;
}

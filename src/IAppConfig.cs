/*
 * Read-only app settings: a target frame rate, plus a host and port for logging.
 */
using Entitas.CodeGeneration.Attributes;
using GameKit;
using UnityEngine;
using UnityEngine.Serialization;

[Config]
[ComponentName("AppConfig")]
[Unique]
[ScriptableConfig]
public interface IAppConfig
{
    [ConfigHeader("App")]
    int TargetFrameRate { get; }

    [ConfigHeader("Logging")]
    string LoggingHost { get; }
    int LoggingPort { get; }
}

/*
 * Unique config holding a start index and an end index.
 */
using Entitas.CodeGeneration.Attributes;
using GameKit;

[Config]
[ComponentName("SceneConfig")]
[Unique]
[ScriptableConfig]
public interface ISceneConfig
{
    int StartIndex { get; }
    int EndIndex { get; }
}

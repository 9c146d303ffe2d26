/*
 * Entitas component that stores one ISceneConfig reference in its value field.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class SceneConfigComponent : IComponent {

    public ISceneConfig value;
}

/*
 * Entitas component that stores one IGameConfig reference in its value field.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class GameConfigComponent : IComponent {

    public IGameConfig value;
}

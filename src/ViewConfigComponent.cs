/*
 * Entitas component that stores one IViewConfig reference in its value field.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class ViewConfigComponent : IComponent {

    public IViewConfig value;
}

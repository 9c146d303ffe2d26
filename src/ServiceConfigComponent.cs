/*
 * Entitas component that stores one IServiceConfig reference in its value field.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class ServiceConfigComponent : IComponent {

    public IServiceConfig value;
}

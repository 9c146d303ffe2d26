/*
 * Entitas component that stores one IAppConfig reference in its value field.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class AppConfigComponent : IComponent {

    public IAppConfig value;
}

/*
 * Entitas component that stores one Localization instance in its value field.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class LocalizationComponent : IComponent {

    public Localization value;
}

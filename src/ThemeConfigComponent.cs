/*
 * Entitas component that stores one IThemeConfig reference in its value field.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class ThemeConfigComponent : IComponent {

    public IThemeConfig value;
}

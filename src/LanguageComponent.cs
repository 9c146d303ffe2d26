/*
 * Unique app-context component holding the current language name as a string.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[App, Unique]
public sealed class LanguageComponent : IComponent
{
    public string Value;
}

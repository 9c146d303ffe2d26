/*
 * Marks Entitas components as belonging to the context named "Config".
 */
using Entitas.CodeGeneration.Attributes;

public sealed class ConfigAttribute : ContextAttribute
{
    public ConfigAttribute() : base("Config") {}
}

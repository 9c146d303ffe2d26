/*
 * Unique app-context flag set while a store purchase is in progress.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[App, Unique]
public sealed class PurchasingComponent : IComponent
{
}

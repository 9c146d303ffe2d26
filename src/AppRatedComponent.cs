/*
 * Unique flag that records whether the user has rated the app.
 */
using Entitas.CodeGeneration.Attributes;

[App, Unique]
public sealed class AppRatedComponent : Entitas.IComponent { }

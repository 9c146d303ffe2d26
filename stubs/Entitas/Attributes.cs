// Working replacement for Entitas: the code generator's attributes (read by nothing at run time; they mark what the generated code was made from).
using System;

namespace Entitas.CodeGeneration.Attributes
{
    /// <summary>Base of the generated context attributes ([Game], [App], ...).</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Enum, AllowMultiple = true)]
    public class ContextAttribute : Attribute
    {
        public ContextAttribute(string contextName) { }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Enum)]
    public class UniqueAttribute : Attribute { }

    public enum EventTarget
    {
        Any,
        Self
    }

    public enum EventType
    {
        Added,
        Removed
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Enum, AllowMultiple = true)]
    public class EventAttribute : Attribute
    {
        public EventAttribute(EventTarget eventTarget, EventType eventType = EventType.Added, int priority = 0) { }
    }

    public enum CleanupMode
    {
        RemoveComponent,
        DestroyEntity
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Enum)]
    public class CleanupAttribute : Attribute
    {
        public CleanupAttribute(CleanupMode cleanupMode) { }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Enum)]
    public class DontGenerateAttribute : Attribute
    {
        public DontGenerateAttribute(bool generateIndex = true) { }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Enum)]
    public class ComponentNameAttribute : Attribute
    {
        public ComponentNameAttribute(params string[] componentNames) { }
    }

    /// <summary>Prefix of a flag's generated property in place of "is" (e.g. "are").</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Enum)]
    public class FlagPrefixAttribute : Attribute
    {
        public FlagPrefixAttribute(string prefix) { }
    }

    /// <summary>Marks the component field whose value keys a PrimaryEntityIndex.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class PrimaryEntityIndexAttribute : Attribute { }
}

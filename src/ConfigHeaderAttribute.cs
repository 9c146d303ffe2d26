using System;

namespace GameKit
{
    /// <summary>
    /// Heads a group of config properties; the ScriptableXConfig classes repeat it as a Unity
    /// Header on the backing field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ConfigHeaderAttribute : Attribute
    {
        public string Header { get; }

        public ConfigHeaderAttribute(string header) => Header = header;
    }
}

// Stand-in for the Unity engine: PlayerPrefs, the device's key-value store, kept as JSON in
// PlayerPrefs.json under Application.persistentDataPath (read on first use, written by Save and
// when the host quits).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// Calls from any thread are serialized by this lock, unlike Unity, whose PlayerPrefs may
        /// only be used from the main thread.
        /// </summary>
        private static readonly object _lock = new object();
        private static Dictionary<string, object> _values;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        /// <summary>The store, read from the file on first use (empty when there is none).</summary>
        private static Dictionary<string, object> Values
        {
            get
            {
                if (_values == null) _values = Read();
                return _values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            lock (_lock) return Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            lock (_lock) return Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        }

        public static void SetInt(string key, int value) { lock (_lock) Values[key] = value; }
        public static void SetString(string key, string value) { lock (_lock) Values[key] = value ?? ""; }

        /// <summary>Writes {"ints": {...}, "strings": {...}}.</summary>
        public static void Save()
        {
            lock (_lock)
            {
                Directory.CreateDirectory(Application.persistentDataPath);
                using (var stream = File.Create(FilePath))
                using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true }))
                {
                    writer.WriteStartObject();
                    foreach (var section in new[] { "ints", "strings" })
                    {
                        writer.WriteStartObject(section);
                        foreach (var pair in Values)
                        {
                            if (pair.Value is int i && section == "ints") writer.WriteNumber(pair.Key, i);
                            else if (pair.Value is string s && section == "strings") writer.WriteString(pair.Key, s);
                        }
                        writer.WriteEndObject();
                    }
                    writer.WriteEndObject();
                }
            }
        }

        /// <summary>Reads the file again, dropping unsaved changes (EngineHost.Reset).</summary>
        internal static void Reload()
        {
            lock (_lock) _values = Read();
        }

        /// <summary>Forgets the store, so the next use reads the file (a new persistentDataPath).</summary>
        internal static void Unload()
        {
            lock (_lock) _values = null;
        }

        private static Dictionary<string, object> Read()
        {
            var values = new Dictionary<string, object>();
            if (!File.Exists(FilePath)) return values;
            using (var document = JsonDocument.Parse(File.ReadAllText(FilePath)))
            {
                var root = document.RootElement;
                if (root.TryGetProperty("ints", out var ints))
                {
                    foreach (var p in ints.EnumerateObject()) values[p.Name] = p.Value.GetInt32();
                }
                if (root.TryGetProperty("strings", out var strings))
                {
                    foreach (var p in strings.EnumerateObject()) values[p.Name] = p.Value.GetString();
                }
            }
            return values;
        }
    }
}

// Working replacement for DesperateDevs: Serialization.Properties, a "key = value" text store.
using System.Collections.Generic;

namespace DesperateDevs.Serialization
{
    /// <summary>
    /// Reads one "key = value" entry per line: key and value are trimmed, the value is everything
    /// after the first '=' (it may hold more '='). Blank lines, lines starting with '#' and lines
    /// without '=' are skipped; a repeated key keeps the last value. Keys keep their first order.
    /// </summary>
    public class Properties
    {
        readonly Dictionary<string, string> _dict = new Dictionary<string, string>();
        readonly List<string> _keys = new List<string>();

        public Properties(string properties)
        {
            foreach (var rawLine in properties.Split('\n'))
            {
                var line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                var separator = line.IndexOf('=');
                if (separator < 0) continue;
                this[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
            }
        }

        public string[] keys { get { return _keys.ToArray(); } }

        public bool HasKey(string key) { return _dict.ContainsKey(key); }

        /// <summary>Throws KeyNotFoundException for an unknown key; check HasKey first.</summary>
        public string this[string key]
        {
            get { return _dict[key]; }
            set
            {
                if (!_dict.ContainsKey(key)) _keys.Add(key);
                _dict[key] = value;
            }
        }
    }
}

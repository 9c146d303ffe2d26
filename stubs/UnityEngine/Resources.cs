// Stand-in for the Unity engine: Resources.Load from the JSON prefabs, assets and texts in the
// Resources folder next to the assemblies, the serialized-field rules shared by loading and
// Object.Instantiate, and JsonUtility.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Load(path): a GameObject from path.prefab (a component type: that component of the prefab
    /// root), a TextAsset from path.txt, a ScriptableObject from path.asset; any other asset type
    /// (Sprite, AudioClip, fonts) is a blank placeholder named by the path. A missing
    /// file gives null. Each asset is loaded once; later loads return the same object.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type systemTypeInstance)
        {
            var type = systemTypeInstance;
            Object found;
            if (type == typeof(GameObject)) found = LoadPrefab(path);
            else if (typeof(Component).IsAssignableFrom(type)) found = LoadPrefab(path)?.GetComponent(type);
            else if (type == typeof(TextAsset)) found = LoadText(path);
            else if (typeof(ScriptableObject).IsAssignableFrom(type)) found = LoadAsset(path);
            else if (type == typeof(Object)) found = (Object)LoadPrefab(path) ?? (Object)LoadAsset(path) ?? LoadText(path);
            else found = Placeholder(path, type);
            return type.IsInstanceOfType(found) ? found : null;
        }

        private static string FilePath(string path, string extension) =>
            Path.Combine(System.AppContext.BaseDirectory, "Resources", path + extension);

        internal static GameObject LoadPrefab(string path)
        {
            var key = path + ".prefab";
            if (_loaded.TryGetValue(key, out var cached)) return (GameObject)cached;
            var file = FilePath(path, ".prefab");
            if (!File.Exists(file)) return null;
            var json = ParseFile(file);
            var prefab = new PrefabReader(path);
            var root = prefab.Build(json, null);
            // Cached before the fields are filled, so prefabs that name each other still load.
            _loaded[key] = root;
            prefab.FillFields();
            return root;
        }

        private static ScriptableObject LoadAsset(string path)
        {
            var key = path + ".asset";
            if (_loaded.TryGetValue(key, out var cached)) return (ScriptableObject)cached;
            var file = FilePath(path, ".asset");
            if (!File.Exists(file)) return null;
            var json = ParseFile(file);
            var typeName = json.TryGetProperty("type", out var t) ? t.GetString() : null;
            var type = typeName == null ? null : TypeFinder.Find(typeName, typeof(ScriptableObject));
            if (type == null)
            {
                Debug.LogError("Resources: " + file + " names no known ScriptableObject type (\"type\": \"" + typeName + "\")");
                return null;
            }
            var asset = (ScriptableObject)Activator.CreateInstance(type, true);
            asset.name = Path.GetFileName(path);
            _loaded[key] = asset;
            FieldSerializer.Fill(asset, json, null, file);
            return asset;
        }

        private static TextAsset LoadText(string path)
        {
            var key = path + ".txt";
            if (_loaded.TryGetValue(key, out var cached)) return (TextAsset)cached;
            var file = FilePath(path, ".txt");
            if (!File.Exists(file)) return null;
            var asset = new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            _loaded[key] = asset;
            return asset;
        }

        /// <summary>A blank object of an art type (Sprite, AudioClip, ...) named by the path.</summary>
        internal static Object Placeholder(string path, Type type)
        {
            if (type.IsAbstract) return null;
            var key = path + "|" + type.FullName;
            if (!_loaded.TryGetValue(key, out var placeholder))
            {
                placeholder = (Object)Activator.CreateInstance(type, true);
                placeholder.name = path;
                _loaded[key] = placeholder;
            }
            return placeholder;
        }

        private static JsonElement ParseFile(string file)
        {
            using (var document = JsonDocument.Parse(File.ReadAllText(file)))
            {
                return document.RootElement.Clone();
            }
        }
    }

    /// <summary>
    /// Builds one prefab: first the GameObject tree with its components (no life cycle: a prefab is
    /// an asset, not a scene object), then the component fields, where {"ref": "A/B"} points into
    /// this tree, then the [RequireComponent] types that the file did not list.
    /// </summary>
    internal sealed class PrefabReader
    {
        private readonly string _path;
        private readonly List<(Component component, JsonElement json)> _components = new List<(Component, JsonElement)>();
        private readonly List<GameObject> _objects = new List<GameObject>();
        private GameObject _root;

        internal PrefabReader(string path) { _path = path; }

        internal GameObject Build(JsonElement json, Transform parent)
        {
            var name = json.TryGetProperty("name", out var n) ? n.GetString() : Path.GetFileName(_path);
            var go = new GameObject(name, false);
            _root = _root ?? go;
            _objects.Add(go);
            if (parent != null)
            {
                go._transform._parent = parent;
                parent.children.Add(go._transform);
            }
            if (json.TryGetProperty("active", out var active)) go._activeSelf = active.GetBoolean();
            if (json.TryGetProperty("components", out var components))
            {
                foreach (var entry in components.EnumerateArray())
                {
                    var typeName = entry.TryGetProperty("type", out var t) ? t.GetString() : null;
                    var type = typeName == null ? null : TypeFinder.Find(typeName, typeof(Component));
                    if (type == null)
                    {
                        Debug.LogError("Resources: " + _path + ".prefab, object " + name + ": unknown component type \"" + typeName + "\"");
                        continue;
                    }
                    _components.Add((go.AddRaw(type), entry));
                }
            }
            if (json.TryGetProperty("children", out var children))
            {
                foreach (var child in children.EnumerateArray()) Build(child, go._transform);
            }
            return go;
        }

        internal void FillFields()
        {
            foreach (var (component, json) in _components)
            {
                FieldSerializer.Fill(component, json, this, _path + ".prefab, object " + component.go.name);
            }
            foreach (var go in _objects)
            {
                foreach (var component in go.components.ToArray())
                {
                    foreach (RequireComponent require in component.GetType().GetCustomAttributes(typeof(RequireComponent), true))
                    {
                        if (go.GetComponent(require.requiredType) is null) go.AddRaw(require.requiredType);
                    }
                }
            }
        }

        /// <summary>The object at a path of child names from the prefab root ("" = the root).</summary>
        internal GameObject Find(string path)
        {
            if (string.IsNullOrEmpty(path)) return _root;
            var found = _root._transform.Find(path);
            return found is null ? null : found.go;
        }
    }

    /// <summary>Finds a class by simple name: global namespace first, then UnityEngine, UnityEngine.UI,
    /// TMPro, then any other namespace of the loaded assemblies.</summary>
    internal static class TypeFinder
    {
        private static readonly Dictionary<string, Type> _found = new Dictionary<string, Type>();
        private static readonly string[] _namespaces = { null, "UnityEngine", "UnityEngine.UI", "TMPro" };

        internal static Type Find(string name, Type baseType)
        {
            var key = baseType.FullName + ":" + name;
            lock (_found)
            {
                if (_found.TryGetValue(key, out var cached)) return cached;
                var type = Search(name, baseType);
                if (type != null) _found[key] = type;
                return type;
            }
        }

        private static Type Search(string name, Type baseType)
        {
            var candidates = new List<Type>();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                candidates.AddRange(types.Where(t => t.Name == name && !t.IsAbstract && !t.IsGenericTypeDefinition && baseType.IsAssignableFrom(t)));
            }
            foreach (var ns in _namespaces)
            {
                var match = candidates.FirstOrDefault(t => t.Namespace == ns);
                if (match != null) return match;
            }
            return candidates.FirstOrDefault();
        }
    }

    /// <summary>
    /// Which fields Unity would serialize (public, or [SerializeField]; not static, readonly,
    /// [NonSerialized] or delegates; of the class and its base classes), how JSON fills them, and how
    /// Instantiate copies them.
    /// </summary>
    internal static class FieldSerializer
    {
        private static readonly Dictionary<Type, FieldInfo[]> _fields = new Dictionary<Type, FieldInfo[]>();

        internal static FieldInfo[] Fields(Type type)
        {
            lock (_fields)
            {
                if (_fields.TryGetValue(type, out var cached)) return cached;
                var fields = new List<FieldInfo>();
                const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    fields.AddRange(t.GetFields(flags).Where(f =>
                        (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly &&
                        !f.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(f.FieldType)));
                }
                return _fields[type] = fields.ToArray();
            }
        }

        /// <summary>
        /// Sets each key of the JSON object: a serialized field of that name (the most derived class
        /// first). With prefab == null, "ref" values are not allowed. "type" is skipped.
        /// </summary>
        internal static void Fill(object target, JsonElement json, PrefabReader prefab, string where)
        {
            var type = target.GetType();
            foreach (var entry in json.EnumerateObject())
            {
                if (entry.Name == "type") continue;
                try
                {
                    var field = Fields(type).FirstOrDefault(f => f.Name == entry.Name);
                    if (field != null)
                    {
                        field.SetValue(target, Read(entry.Value, field.FieldType, prefab));
                        continue;
                    }
                    Debug.LogError("Resources: " + where + ": " + type.Name + " has no serialized field \"" + entry.Name + "\"");
                }
                catch (Exception e)
                {
                    Debug.LogError("Resources: " + where + ": " + type.Name + "." + entry.Name + ": " + (e.InnerException ?? e).Message);
                }
            }
        }

        /// <summary>One JSON value as the given type (see the brief's "resources" rules).</summary>
        internal static object Read(JsonElement json, Type type, PrefabReader prefab)
        {
            if (json.ValueKind == JsonValueKind.Null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type == typeof(string)) return json.ValueKind == JsonValueKind.String ? json.GetString() : json.GetRawText();
            if (type == typeof(bool)) return json.GetBoolean();
            if (type.IsEnum)
            {
                return json.ValueKind == JsonValueKind.String ? Enum.Parse(type, json.GetString()) : Enum.ToObject(type, json.GetInt64());
            }
            if (type.IsPrimitive || type == typeof(decimal)) return Convert.ChangeType(json.GetDecimal(), type, CultureInfo.InvariantCulture);
            if (type == typeof(Color))
            {
                float C(string key, float fallback) => json.TryGetProperty(key, out var v) ? v.GetSingle() : fallback;
                return new Color(C("r", 0f), C("g", 0f), C("b", 0f), C("a", 1f));
            }
            if (typeof(Object).IsAssignableFrom(type) || type.IsInterface) return ReadReference(json, type, prefab);
            if (type.IsArray)
            {
                var items = json.EnumerateArray().Select(item => Read(item, type.GetElementType(), prefab)).ToArray();
                var array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (var i = 0; i < items.Length; i++) array.SetValue(items[i], i);
                return array;
            }
            if (json.ValueKind == JsonValueKind.Object && !type.IsAbstract)
            {
                // A nested serializable class or struct (also Vector2/3, Quaternion, Rect): its fields.
                var value = Activator.CreateInstance(type, true);
                Fill(value, json, prefab, type.Name);
                return value;
            }
            return JsonSerializer.Deserialize(json.GetRawText(), type, new JsonSerializerOptions { IncludeFields = true });
        }

        /// <summary>
        /// {"ref": "A/B"}: an object of this prefab (or its component of the field's type). A string:
        /// a GameObject/component/interface field gets a prefab from Resources (its root, or the
        /// root's component of that type); other asset types are loaded (ScriptableObject, TextAsset)
        /// or are placeholders named by the string.
        /// </summary>
        private static object ReadReference(JsonElement json, Type type, PrefabReader prefab)
        {
            if (json.ValueKind == JsonValueKind.Object && json.TryGetProperty("ref", out var reference))
            {
                if (prefab == null) throw new FormatException("\"ref\" is only allowed inside a prefab");
                var path = reference.GetString();
                var target = prefab.Find(path) ?? throw new FormatException("no object at ref \"" + path + "\"");
                if (type.IsInstanceOfType(target)) return target;
                return target.GetComponent(type) ?? throw new FormatException("object at ref \"" + path + "\" has no " + type.Name);
            }
            if (json.ValueKind != JsonValueKind.String) throw new FormatException("expected a name or {\"ref\": ...} for a " + type.Name);
            var name = json.GetString();
            var loaded = type.IsInterface ? Resources.LoadPrefab(name)?.GetComponent(type) : Resources.Load(name, type);
            return loaded ?? throw new FormatException("Resources has no " + type.Name + " at \"" + name + "\"");
        }

        /// <summary>Copies the serialized fields of one object onto another of the same class;
        /// references to objects in the map are re-pointed to their copies.</summary>
        internal static void Copy(object source, object target, Dictionary<Object, Object> map)
        {
            foreach (var field in Fields(source.GetType()))
            {
                if (CopyValue(field.GetValue(source), map, out var copy)) field.SetValue(target, copy);
            }
        }

        private static bool CopyValue(object value, Dictionary<Object, Object> map, out object copy)
        {
            copy = value;
            if (value == null || value is string || value is decimal) return true;
            if (value is Object obj)
            {
                if (map.TryGetValue(obj, out var mapped)) copy = mapped;
                return true;
            }
            var type = value.GetType();
            if (type.IsPrimitive || type.IsEnum) return true;
            if (value is Array array)
            {
                var copied = Array.CreateInstance(type.GetElementType(), array.Length);
                for (var i = 0; i < array.Length; i++)
                {
                    if (CopyValue(array.GetValue(i), map, out var item)) copied.SetValue(item, i);
                }
                copy = copied;
                return true;
            }
            if (type.IsValueType || type.IsDefined(typeof(SerializableAttribute), false))
            {
                // A boxed struct is already a copy; a serializable class gets a new instance.
                copy = type.IsValueType ? value : Activator.CreateInstance(type, true);
                Copy(value, copy, map);
                return true;
            }
            // Anything else (interfaces to plain objects, dictionaries, ...) is not serialized.
            return false;
        }
    }

    /// <summary>Makes the copies for Object.Instantiate.</summary>
    internal static class Cloner
    {
        internal static T Instantiate<T>(T original, Transform parent, Vector3? position, Quaternion? rotation) where T : Object
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject go) return (T)(Object)CloneTree(go, parent, position, rotation);
            // The project instantiates only GameObjects and components.
            var component = (Component)(Object)original;
            var clone = CloneTree(component.go, parent, position, rotation);
            return (T)(Object)clone.components[component.go.components.IndexOf(component)];
        }

        /// <summary>
        /// Copies the tree (new component instances, serialized fields copied, references inside
        /// the tree re-pointed), puts it into the scene under the parent, then runs Awake/OnEnable
        /// for its active behaviours.
        /// </summary>
        private static GameObject CloneTree(GameObject original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component, Component)>();
            var objects = new List<GameObject>();

            GameObject Copy(GameObject source, Transform copyParent)
            {
                var copy = new GameObject(source.name, false) { _activeSelf = source._activeSelf };
                map[source] = copy;
                objects.Add(copy);
                if (copyParent != null)
                {
                    copy._transform._parent = copyParent;
                    copyParent.children.Add(copy._transform);
                }
                foreach (var component in source.components)
                {
                    var target = copy.AddRaw(component.GetType());
                    map[component] = target;
                    pairs.Add((component, target));
                }
                foreach (var child in source._transform.children) Copy(child.go, copy._transform);
                return copy;
            }

            var root = Copy(original, null);
            root.name = original.name + "(Clone)";
            foreach (var (source, target) in pairs) FieldSerializer.Copy(source, target, map);
            if (original._transform._parent != null)
            {
                root._transform.position = original._transform.position;
                root._transform.rotation = original._transform.rotation;
            }
            if (position.HasValue) root._transform.position = position.Value;
            if (rotation.HasValue) root._transform.rotation = rotation.Value;

            foreach (var go in objects) EngineHost.EnterScene(go);
            if (parent != null) root._transform.SetParent(parent, false);
            else Lifecycle.RefreshTree(root);
            return root;
        }
    }

    /// <summary>JSON to an object's serialized fields (public or [SerializeField]); other keys and
    /// other members are ignored, so a Dictionary comes back empty, as with Unity's JsonUtility.</summary>
    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            JsonElement root;
            try
            {
                using (var document = JsonDocument.Parse(json)) root = document.RootElement.Clone();
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message);
            }
            object result = Activator.CreateInstance(typeof(T), true);
            if (root.ValueKind != JsonValueKind.Object) return (T)result;
            foreach (var field in FieldSerializer.Fields(typeof(T)))
            {
                if (typeof(Object).IsAssignableFrom(field.FieldType) || field.FieldType.IsInterface) continue;
                if (root.TryGetProperty(field.Name, out var value)) field.SetValue(result, FieldSerializer.Read(value, field.FieldType, null));
            }
            return (T)result;
        }
    }
}

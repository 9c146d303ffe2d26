// Stand-in for the Unity engine: the base of every engine object (name, the null comparison of
// destroyed objects, Instantiate and Destroy) and the asset types (ScriptableObject, TextAsset and
// the blank art placeholders Sprite, AudioClip).
using System;

namespace UnityEngine
{
    public class Object
    {
        private string _name;
        internal bool destroyed;

        public virtual string name { get => _name; set => _name = value; }

        /// <summary>Null, or destroyed (a destroyed object compares equal to null).</summary>
        internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static bool operator ==(Object x, Object y)
        {
            var xNull = IsNull(x);
            var yNull = IsNull(y);
            return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>A fresh copy: of the whole GameObject tree for a GameObject or a component (the
        /// copy's matching component is returned), with references inside the tree re-pointed.</summary>
        public static T Instantiate<T>(T original) where T : Object =>
            Cloner.Instantiate(original, null, null, null);

        /// <summary>The copy keeps its local position under the parent.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object =>
            Cloner.Instantiate(original, parent, null, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Cloner.Instantiate(original, null, position, rotation);

        /// <summary>Carried out at the end of the frame: OnDisable, OnDestroy, then the object is gone.</summary>
        public static void Destroy(Object obj) => EngineHost.QueueDestroy(obj);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var instance = (T)Activator.CreateInstance(typeof(T), true);
            instance.name = "";
            return instance;
        }
    }

    public class TextAsset : Object
    {
        [SerializeField] private string _text;

        public TextAsset(string text) { _text = text; }

        public string text => _text;
    }

    /// <summary>Art is not drawn here: a sprite is a blank placeholder known by its name.</summary>
    public class Sprite : Object
    {
    }

    /// <summary>Sound is not played here: a clip is a blank placeholder known by its name.</summary>
    public class AudioClip : Object
    {
    }
}

// Stand-in for the Unity engine: the component classes (Component, Behaviour, MonoBehaviour,
// Transform, RectTransform, Camera, AudioSource). Nothing is drawn and no sound is played; the audio
// source writes what it is told to the console.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go?._transform;

        /// <summary>A component's name is its GameObject's name.</summary>
        public override string name
        {
            get => go is null ? base.name : go.name;
            set { if (go is null) base.name = value; else go.name = value; }
        }

        public T GetComponent<T>() => go.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        internal bool IsActiveAndEnabled => go != null && go.activeInHierarchy;
    }

    /// <summary>
    /// Base of the scripts. The engine calls their Awake, OnEnable, Start, Update, OnDisable,
    /// OnDestroy, OnApplicationPause(bool) and OnApplicationQuit, found by name (see EngineHost).
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool onEnableCalled;
        internal bool started;
    }

    /// <summary>Position, rotation and scale relative to the parent, and the place in the tree.</summary>
    public class Transform : Component
    {
        [SerializeField] private Vector3 _localPosition;
        [SerializeField] private Quaternion _localRotation = Quaternion.identity;
        [SerializeField] private Vector3 _localScale = Vector3.one;
        internal Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        internal Transform() { }

        public Transform parent => _parent;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            get => _parent is null ? _localPosition : _parent.TransformPoint(_localPosition);
            set => _localPosition = _parent is null ? value : _parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => _parent is null ? _localRotation : _parent.rotation * _localRotation;
            set => _localRotation = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        internal Vector3 lossyScale => _parent is null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale);

        internal Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);

        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            var s = lossyScale;
            var local = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x != 0f ? local.x / s.x : 0f, s.y != 0f ? local.y / s.y : 0f, s.z != 0f ? local.z / s.z : 0f);
        }

        /// <summary>A direct child by name, or a path of child names ("A/B").</summary>
        public Transform Find(string n)
        {
            var current = this;
            foreach (var part in n.Split('/'))
            {
                current = current.children.Find(c => c.go.name == part);
                if (current is null) return null;
            }
            return current;
        }

        public void SetParent(Transform parent) => SetParent(parent, true);

        /// <summary>Moves this object to the end of the parent's children (or of the scene roots);
        /// activation follows the new parent.</summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, _parent)) return;
            for (var p = parent; !(p is null); p = p._parent)
            {
                if (ReferenceEquals(p, this))
                {
                    Debug.LogError("Transform.SetParent: " + go.name + " cannot become a child of its own descendant");
                    return;
                }
            }
            var worldPosition = position;
            var worldRotation = rotation;
            Detach();
            _parent = parent;
            if (parent is null)
            {
                if (go.inScene) EngineHost.roots.Add(go);
            }
            else
            {
                parent.children.Add(this);
            }
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
            }
            if (go.inScene) Lifecycle.RefreshTree(go);
        }

        public void SetAsLastSibling()
        {
            var siblings = _parent is null ? null : _parent.children;
            if (siblings != null)
            {
                siblings.Remove(this);
                siblings.Add(this);
            }
            else if (EngineHost.roots.Remove(go))
            {
                EngineHost.roots.Add(go);
            }
        }

        /// <summary>Takes this node out of its parent's children or out of the scene roots.</summary>
        internal void Detach()
        {
            if (_parent is null) EngineHost.roots.Remove(go);
            else _parent.children.Remove(this);
        }

        /// <summary>Hands place in the tree and local values over to a replacing transform.</summary>
        internal void MoveTo(Transform replacement)
        {
            replacement._localPosition = _localPosition;
            replacement._localRotation = _localRotation;
            replacement._localScale = _localScale;
            replacement._parent = _parent;
            if (!(_parent is null)) _parent.children[_parent.children.IndexOf(this)] = replacement;
            foreach (var child in children)
            {
                child._parent = replacement;
                replacement.children.Add(child);
            }
            children.Clear();
            _parent = null;
            destroyed = true;
        }
    }

    /// <summary>The UI layout rectangle: a size and position relative to anchors in the parent.</summary>
    public sealed class RectTransform : Transform
    {
        [SerializeField] private Vector2 _anchoredPosition;

        public Vector2 anchoredPosition { get => _anchoredPosition; set => _anchoredPosition = value; }
    }

    public sealed class Camera : Behaviour
    {
        [SerializeField] private Color _backgroundColor;

        public Color backgroundColor { get => _backgroundColor; set => _backgroundColor = value; }
    }

    /// <summary>Plays nothing: Play, Stop and PlayOneShot are written to the console.</summary>
    public sealed class AudioSource : Behaviour
    {
        [SerializeField] private AudioClip _clip;
        [SerializeField] private bool _mute;

        public AudioClip clip { get => _clip; set => _clip = value; }
        public bool mute { get => _mute; set => _mute = value; }

        public void Play() => Debug.Log("AudioSource.Play: " + ClipName(_clip) + (_mute ? " (muted)" : ""));
        public void Stop() => Debug.Log("AudioSource.Stop");
        public void PlayOneShot(AudioClip clip, float volumeScale) =>
            Debug.Log("AudioSource.PlayOneShot: " + ClipName(clip) + " volume " +
                      volumeScale.ToString(CultureInfo.InvariantCulture) + (_mute ? " (muted)" : ""));

        private static string ClipName(AudioClip clip) => clip == null ? "(none)" : clip.name;
    }
}

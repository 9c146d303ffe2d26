// Stand-in for the Unity engine: GameObject, a named node of the scene tree holding its components
// (always a Transform first), with activation and component look-up.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform _transform;
        internal bool _activeSelf = true;
        /// <summary>False for prefab assets (and copies being built): no life cycle there.</summary>
        internal bool inScene;

        /// <summary>A new active scene root.</summary>
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            _transform = new Transform { go = this };
            components.Add(_transform);
            if (inScene) EngineHost.EnterScene(this);
        }

        public Transform transform => _transform;
        public bool activeSelf => _activeSelf;
        public bool activeInHierarchy => _activeSelf && (_transform._parent is null || _transform._parent.go.activeInHierarchy);

        /// <summary>Runs Awake/OnEnable or OnDisable on the subtree's behaviours whose state changes.</summary>
        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            _activeSelf = value;
            if (inScene) Lifecycle.RefreshTree(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds the [RequireComponent] types first when missing; on an active object the new
        /// behaviour gets Awake and OnEnable at once.</summary>
        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(require.requiredType) is null) AddComponent(require.requiredType);
            }
            var component = AddRaw(componentType);
            if (inScene && component is MonoBehaviour behaviour) Lifecycle.Refresh(behaviour);
            return component;
        }

        /// <summary>Adds a component without [RequireComponent] and without life cycle calls. A
        /// RectTransform takes the place of the plain Transform.</summary>
        internal Component AddRaw(Type type)
        {
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
                throw new ArgumentException("AddComponent: " + type + " is not a component class");
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type.IsInstanceOfType(_transform)) return _transform;
                var replacement = (Transform)Activator.CreateInstance(type, true);
                replacement.go = this;
                _transform.MoveTo(replacement);
                components[0] = replacement;
                _transform = replacement;
                return replacement;
            }
            var component = (Component)Activator.CreateInstance(type, true);
            component.go = this;
            components.Add(component);
            if (inScene && component is MonoBehaviour behaviour) EngineHost.behaviours.Add(behaviour);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
            {
                if (component is T found) return found;
            }
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (var component in components)
            {
                if (type.IsInstanceOfType(component)) return component;
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (var component in components)
            {
                if (component is T t) found.Add(t);
            }
            return found.ToArray();
        }
    }
}

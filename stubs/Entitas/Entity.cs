// Working replacement for Entitas: components, entities with pooled component slots, reference counting.
using System;
using System.Collections.Generic;

namespace Entitas
{
    /// <summary>Marker of every component class.</summary>
    public interface IComponent { }

    public delegate void EntityComponentChanged(IEntity entity, int index, IComponent component);
    public delegate void EntityComponentReplaced(IEntity entity, int index, IComponent previousComponent, IComponent newComponent);
    public delegate void EntityEvent(IEntity entity);

    public interface IEntity
    {
        event EntityComponentChanged OnComponentAdded;
        event EntityComponentChanged OnComponentRemoved;
        event EntityComponentReplaced OnComponentReplaced;
        event EntityEvent OnEntityReleased;
        event EntityEvent OnDestroyEntity;

        bool isEnabled { get; }
        int retainCount { get; }

        IComponent GetComponent(int index);
        bool HasComponents(int[] indices);
        bool HasAnyComponent(int[] indices);
        void Destroy();
        void Retain(object owner);
        void Release(object owner);
    }

    /// <summary>
    /// Every error thrown in these Entitas stubs uses this base type, while Entitas throws named
    /// subclasses (such as EntityAlreadyHasComponentException), so a catch on one of those never
    /// fires here.
    /// </summary>
    public class EntitasException : Exception
    {
        public EntitasException(string message, string hint)
            : base(hint != null ? message + "\n" + hint : message) { }
    }

    /// <summary>Automatic entity reference counting: who keeps an entity from being reused.</summary>
    public interface IAERC
    {
        int retainCount { get; }
        void Retain(object owner);
        void Release(object owner);
    }

    /// <summary>Counts owners by identity; retaining twice or releasing a non-owner throws.</summary>
    public sealed class SafeAERC : IAERC
    {
        readonly IEntity _entity;
        readonly HashSet<object> _owners = new HashSet<object>(ReferenceEqualityComparer.Instance);

        public SafeAERC(IEntity entity) { _entity = entity; }

        public int retainCount { get { return _owners.Count; } }

        public void Retain(object owner)
        {
            if (!_owners.Add(owner))
                throw new EntitasException("Cannot retain " + _entity + "!\n" + owner + " already retains it.",
                    "An owner can retain an entity only once.");
        }

        public void Release(object owner)
        {
            if (!_owners.Remove(owner))
                throw new EntitasException("Cannot release " + _entity + "!\n" + owner + " does not retain it.",
                    "Release only what was retained.");
        }
    }

    /// <summary>
    /// An entity: one component slot per component index. Removed and replaced components go to
    /// the context's pool of their index, from which CreateComponent takes them again.
    /// </summary>
    public class Entity : IEntity
    {
        public event EntityComponentChanged OnComponentAdded;
        public event EntityComponentChanged OnComponentRemoved;
        public event EntityComponentReplaced OnComponentReplaced;
        public event EntityEvent OnEntityReleased;
        public event EntityEvent OnDestroyEntity;

        bool _isEnabled;
        IComponent[] _components;
        Stack<IComponent>[] _componentPools;
        ContextInfo _contextInfo;
        IAERC _aerc;

        public bool isEnabled { get { return _isEnabled; } }
        public int retainCount { get { return _aerc.retainCount; } }

        internal void Initialize(int totalComponents, Stack<IComponent>[] componentPools, ContextInfo contextInfo, IAERC aerc)
        {
            _components = new IComponent[totalComponents];
            _componentPools = componentPools;
            _contextInfo = contextInfo;
            _aerc = aerc;
            Reactivate();
        }

        /// <summary>
        /// Only re-enables the entity; Entitas's Reactivate also takes and stores a new creation
        /// index.
        /// </summary>
        internal void Reactivate()
        {
            _isEnabled = true;
        }

        public void AddComponent(int index, IComponent component)
        {
            if (!_isEnabled)
                throw new EntitasException("Cannot add component '" + ComponentName(index) + "' to " + this + "!",
                    "The entity is destroyed.");
            if (HasComponent(index))
                throw new EntitasException("Cannot add component '" + ComponentName(index) + "' to " + this + "!",
                    "The entity already has it; use ReplaceComponent or remove it first.");

            _components[index] = component;
            if (OnComponentAdded != null) OnComponentAdded(this, index, component);
        }

        public void RemoveComponent(int index)
        {
            if (!_isEnabled)
                throw new EntitasException("Cannot remove component '" + ComponentName(index) + "' from " + this + "!",
                    "The entity is destroyed.");
            if (!HasComponent(index))
                throw new EntitasException("Cannot remove component '" + ComponentName(index) + "' from " + this + "!",
                    "The entity does not have it; check HasComponent first.");

            SwapComponent(index, null);
        }

        /// <summary>Adds the component when the slot is empty, otherwise swaps it in.</summary>
        public void ReplaceComponent(int index, IComponent component)
        {
            if (!_isEnabled)
                throw new EntitasException("Cannot replace component '" + ComponentName(index) + "' on " + this + "!",
                    "The entity is destroyed.");

            if (HasComponent(index)) SwapComponent(index, component);
            else if (component != null) AddComponent(index, component);
        }

        void SwapComponent(int index, IComponent component)
        {
            var previous = _components[index];
            if (component == previous)
            {
                if (OnComponentReplaced != null) OnComponentReplaced(this, index, previous, component);
                return;
            }

            _components[index] = component;
            if (component != null)
            {
                if (OnComponentReplaced != null) OnComponentReplaced(this, index, previous, component);
            }
            else
            {
                if (OnComponentRemoved != null) OnComponentRemoved(this, index, previous);
            }
            // Pooled only after every observer has seen it, so they can still read the old values.
            GetComponentPool(index).Push(previous);
        }

        public IComponent GetComponent(int index)
        {
            if (!HasComponent(index))
                throw new EntitasException("Cannot get component '" + ComponentName(index) + "' from " + this + "!",
                    "The entity does not have it; check HasComponent first.");
            return _components[index];
        }

        public bool HasComponent(int index) { return _components[index] != null; }

        public bool HasComponents(int[] indices)
        {
            foreach (var index in indices)
                if (_components[index] == null) return false;
            return true;
        }

        public bool HasAnyComponent(int[] indices)
        {
            foreach (var index in indices)
                if (_components[index] != null) return true;
            return false;
        }

        public void RemoveAllComponents()
        {
            for (int i = 0; i < _components.Length; i++)
                if (_components[i] != null) SwapComponent(i, null);
        }

        public Stack<IComponent> GetComponentPool(int index)
        {
            var pool = _componentPools[index];
            if (pool == null)
            {
                pool = new Stack<IComponent>();
                _componentPools[index] = pool;
            }
            return pool;
        }

        /// <summary>Takes an instance from the pool of this index, or makes a new one.</summary>
        public IComponent CreateComponent(int index, Type type)
        {
            var pool = GetComponentPool(index);
            return pool.Count > 0 ? pool.Pop() : (IComponent)Activator.CreateInstance(type);
        }

        /// <summary>Asks the owning context to destroy this entity.</summary>
        public void Destroy()
        {
            if (!_isEnabled)
                throw new EntitasException("Cannot destroy " + this + "!", "The entity is already destroyed.");
            if (OnDestroyEntity != null) OnDestroyEntity(this);
        }

        /// <summary>Called by the context: disables the entity, removes its components, drops its observers.</summary>
        internal void InternalDestroy()
        {
            _isEnabled = false;
            RemoveAllComponents();
            OnComponentAdded = null;
            OnComponentReplaced = null;
            OnComponentRemoved = null;
            OnDestroyEntity = null;
        }

        internal void RemoveAllOnEntityReleasedHandlers() { OnEntityReleased = null; }

        public void Retain(object owner) { _aerc.Retain(owner); }

        public void Release(object owner)
        {
            _aerc.Release(owner);
            if (_aerc.retainCount == 0 && OnEntityReleased != null) OnEntityReleased(this);
        }

        /// <summary>
        /// Messages embed the entity through object's default ToString, which gives its type name,
        /// while Entitas entities print their creation index and components.
        /// </summary>
        string ComponentName(int index)
        {
            var names = _contextInfo != null ? _contextInfo.componentNames : null;
            return names != null && index >= 0 && index < names.Length ? names[index] : index.ToString();
        }
    }
}

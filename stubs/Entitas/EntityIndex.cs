// Working replacement for Entitas: entity indices, lookups of entities by a key taken from a component.
using System;
using System.Collections.Generic;

namespace Entitas
{
    public interface IEntityIndex
    {
        string name { get; }
    }

    /// <summary>
    /// At most one entity per key. Follows its group: an entity entering the group is filed under
    /// getKey(entity, component), leaving it is unfiled under the key of the component it had.
    /// Entities already in the group when the index is made are filed with the component at the
    /// matcher's index when the matcher looks at one index (else null).
    /// </summary>
    public class PrimaryEntityIndex<TEntity, TKey> : IEntityIndex where TEntity : class, IEntity
    {
        readonly string _name;
        readonly IGroup<TEntity> _group;
        readonly Func<TEntity, IComponent, TKey> _getKey;
        readonly Dictionary<TKey, TEntity> _index = new Dictionary<TKey, TEntity>();
        readonly GroupChanged<TEntity> _onEntityAdded;
        readonly GroupChanged<TEntity> _onEntityRemoved;

        public PrimaryEntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey)
        {
            _name = name;
            _group = group;
            _getKey = getKey;
            _onEntityAdded = (g, entity, index, component) => AddEntity(entity, component);
            _onEntityRemoved = (g, entity, index, component) => RemoveEntity(entity, component);
            Activate();
        }

        public string name { get { return _name; } }

        public void Activate()
        {
            _group.OnEntityAdded += _onEntityAdded;
            _group.OnEntityRemoved += _onEntityRemoved;

            var indices = _group.matcher.indices;
            foreach (var entity in _group.GetEntities())
                AddEntity(entity, indices.Length == 1 ? entity.GetComponent(indices[0]) : null);
        }

        /// <summary>The entity filed under the key, or null.</summary>
        public TEntity GetEntity(TKey key)
        {
            TEntity entity;
            return _index.TryGetValue(key, out entity) ? entity : null;
        }

        void AddEntity(TEntity entity, IComponent component)
        {
            var key = _getKey(entity, component);
            TEntity existing;
            if (_index.TryGetValue(key, out existing))
            {
                if (ReferenceEquals(existing, entity)) return;
                throw new EntitasException("Entity for key '" + key + "' already exists!",
                    "Only one entity for a primary key is allowed (" + _name + ").");
            }
            _index.Add(key, entity);
            entity.Retain(this);
        }

        void RemoveEntity(TEntity entity, IComponent component)
        {
            var key = _getKey(entity, component);
            TEntity existing;
            if (_index.TryGetValue(key, out existing) && ReferenceEquals(existing, entity))
            {
                _index.Remove(key);
                entity.Release(this);
            }
        }
    }
}

// Working replacement for Entitas: groups, the live set of a context's entities that match a matcher.
using System.Collections.Generic;

namespace Entitas
{
    public delegate void GroupChanged<TEntity>(IGroup<TEntity> group, TEntity entity, int index, IComponent component) where TEntity : class, IEntity;

    public enum GroupEvent
    {
        Added,
        Removed,
        AddedOrRemoved
    }

    public interface IGroup<TEntity> where TEntity : class, IEntity
    {
        event GroupChanged<TEntity> OnEntityAdded;
        event GroupChanged<TEntity> OnEntityRemoved;

        int count { get; }
        IMatcher<TEntity> matcher { get; }

        TEntity[] GetEntities();
        List<TEntity> GetEntities(List<TEntity> buffer);
        TEntity GetSingleEntity();
    }

    /// <summary>
    /// Kept current by its context. A replaced component of a member is announced as removed (old
    /// component), then added (new component).
    /// </summary>
    public class Group<TEntity> : IGroup<TEntity> where TEntity : class, IEntity
    {
        public event GroupChanged<TEntity> OnEntityAdded;
        public event GroupChanged<TEntity> OnEntityRemoved;

        readonly IMatcher<TEntity> _matcher;
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>(ReferenceEqualityComparer.Instance);
        TEntity[] _entitiesCache;

        public Group(IMatcher<TEntity> matcher) { _matcher = matcher; }

        public int count { get { return _entities.Count; } }
        public IMatcher<TEntity> matcher { get { return _matcher; } }

        /// <summary>A cached array, renewed after each change of membership.</summary>
        public TEntity[] GetEntities()
        {
            if (_entitiesCache == null)
            {
                _entitiesCache = new TEntity[_entities.Count];
                _entities.CopyTo(_entitiesCache);
            }
            return _entitiesCache;
        }

        /// <summary>Fills the buffer with a snapshot of the members and returns it.</summary>
        public List<TEntity> GetEntities(List<TEntity> buffer)
        {
            buffer.Clear();
            buffer.AddRange(_entities);
            return buffer;
        }

        /// <summary>The only member, null when there is none; throws when there are several.</summary>
        public TEntity GetSingleEntity()
        {
            if (_entities.Count == 0) return null;
            if (_entities.Count > 1)
                throw new EntitasException("Cannot get the single entity from " + this + "!\nGroup contains " + _entities.Count + " entities:",
                    "Make sure there is only one entity matching " + _matcher + ".");
            foreach (var entity in _entities) return entity;
            return null;
        }

        /// <summary>Adds or removes the entity as the matcher says, without events.</summary>
        public void HandleEntitySilently(TEntity entity)
        {
            if (_matcher.Matches(entity)) AddSilently(entity);
            else RemoveSilently(entity);
        }

        /// <summary>Adds or removes the entity as the matcher says; returns the event to raise, if any.</summary>
        public GroupChanged<TEntity> HandleEntity(TEntity entity)
        {
            if (_matcher.Matches(entity))
                return AddSilently(entity) ? OnEntityAdded : null;
            return RemoveSilently(entity) ? OnEntityRemoved : null;
        }

        public void UpdateEntity(TEntity entity, int index, IComponent previousComponent, IComponent newComponent)
        {
            if (!_entities.Contains(entity)) return;
            if (OnEntityRemoved != null) OnEntityRemoved(this, entity, index, previousComponent);
            if (OnEntityAdded != null) OnEntityAdded(this, entity, index, newComponent);
        }

        bool AddSilently(TEntity entity)
        {
            if (!entity.isEnabled || !_entities.Add(entity)) return false;
            _entitiesCache = null;
            entity.Retain(this);
            return true;
        }

        bool RemoveSilently(TEntity entity)
        {
            if (!_entities.Remove(entity)) return false;
            _entitiesCache = null;
            entity.Release(this);
            return true;
        }
    }
}

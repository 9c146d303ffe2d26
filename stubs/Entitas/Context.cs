// Working replacement for Entitas: contexts that create, track, reuse and destroy entities and keep their groups current.
using System;
using System.Collections.Generic;

namespace Entitas
{
    /// <summary>The name of a context and the names and types of its components, by index.</summary>
    public class ContextInfo
    {
        public readonly string[] componentNames;

        /// <summary>
        /// Keeps only the component names and drops the context name and component types, whereas
        /// Entitas's ContextInfo exposes all three.
        /// </summary>
        public ContextInfo(string name, string[] componentNames, Type[] componentTypes)
        {
            this.componentNames = componentNames;
        }
    }

    public interface IContext
    {
        void Reset();
    }

    public interface IContext<TEntity> : IContext where TEntity : class, IEntity
    {
        IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher);
    }

    /// <summary>What generated Contexts classes implement.</summary>
    public interface IContexts
    {
        IContext[] allContexts { get; }
    }

    /// <summary>
    /// Raises no context events, while Entitas contexts announce entity created, entity will be
    /// destroyed, entity destroyed and group created.
    /// </summary>
    public class Context<TEntity> : IContext<TEntity> where TEntity : class, IEntity
    {
        readonly int _totalComponents;
        readonly Stack<IComponent>[] _componentPools;
        readonly ContextInfo _contextInfo;
        readonly Func<IEntity, IAERC> _aercFactory;
        readonly Func<TEntity> _entityFactory;

        readonly HashSet<TEntity> _entities = new HashSet<TEntity>(ReferenceEqualityComparer.Instance);
        readonly Stack<TEntity> _reusableEntities = new Stack<TEntity>();
        readonly HashSet<TEntity> _retainedEntities = new HashSet<TEntity>(ReferenceEqualityComparer.Instance);
        readonly Dictionary<IMatcher<TEntity>, Group<TEntity>> _groups = new Dictionary<IMatcher<TEntity>, Group<TEntity>>();
        readonly List<Group<TEntity>>[] _groupsForIndex;
        readonly Dictionary<string, IEntityIndex> _entityIndices = new Dictionary<string, IEntityIndex>();

        readonly EntityComponentChanged _onComponentAddedOrRemoved;
        readonly EntityComponentReplaced _onComponentReplaced;
        readonly EntityEvent _onEntityReleased;
        readonly EntityEvent _onDestroyEntity;

        TEntity[] _entitiesCache;

        /// <summary>
        /// startCreationIndex is ignored and entities get no creation index, unlike Entitas, which
        /// numbers entities from it.
        /// </summary>
        public Context(int totalComponents, int startCreationIndex, ContextInfo contextInfo,
                       Func<IEntity, IAERC> aercFactory, Func<TEntity> entityFactory)
        {
            _totalComponents = totalComponents;
            _contextInfo = contextInfo;
            _aercFactory = aercFactory;
            _entityFactory = entityFactory;
            _componentPools = new Stack<IComponent>[totalComponents];
            _groupsForIndex = new List<Group<TEntity>>[totalComponents];

            _onComponentAddedOrRemoved = UpdateGroupsComponentAddedOrRemoved;
            _onComponentReplaced = UpdateGroupsComponentReplaced;
            _onEntityReleased = OnEntityReleasedHandler;
            _onDestroyEntity = OnDestroyEntityHandler;
        }

        /// <summary>A fresh entity, or a released one made new again, retained by this context.</summary>
        public TEntity CreateEntity()
        {
            TEntity entity;
            if (_reusableEntities.Count > 0)
            {
                entity = _reusableEntities.Pop();
                AsEntity(entity).Reactivate();
            }
            else
            {
                entity = _entityFactory();
                AsEntity(entity).Initialize(_totalComponents, _componentPools, _contextInfo, _aercFactory(entity));
            }

            _entities.Add(entity);
            entity.Retain(this);
            _entitiesCache = null;
            entity.OnComponentAdded += _onComponentAddedOrRemoved;
            entity.OnComponentRemoved += _onComponentAddedOrRemoved;
            entity.OnComponentReplaced += _onComponentReplaced;
            entity.OnEntityReleased += _onEntityReleased;
            entity.OnDestroyEntity += _onDestroyEntity;
            return entity;
        }

        public void DestroyAllEntities()
        {
            foreach (var entity in GetEntities()) entity.Destroy();
            _entities.Clear();

            // Throws the base EntitasException where Entitas throws
            // ContextStillHasRetainedEntitiesException.
            if (_retainedEntities.Count != 0)
                throw new EntitasException("'" + this + "' still has " + _retainedEntities.Count + " retained entities!",
                    "Something (a collector, an entity index, an EntityLink, ...) still retains destroyed entities; release them first, e.g. with ClearReactiveSystems or DeactivateReactiveSystems.");
        }

        public TEntity[] GetEntities()
        {
            if (_entitiesCache == null)
            {
                _entitiesCache = new TEntity[_entities.Count];
                _entities.CopyTo(_entitiesCache);
            }
            return _entitiesCache;
        }

        /// <summary>One group per matcher (matchers compare by their indices), filled with the current entities.</summary>
        public IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher)
        {
            Group<TEntity> group;
            if (_groups.TryGetValue(matcher, out group)) return group;

            group = new Group<TEntity>(matcher);
            foreach (var entity in GetEntities()) group.HandleEntitySilently(entity);
            _groups.Add(matcher, group);

            foreach (var index in matcher.indices)
            {
                if (_groupsForIndex[index] == null) _groupsForIndex[index] = new List<Group<TEntity>>();
                _groupsForIndex[index].Add(group);
            }
            return group;
        }

        public void AddEntityIndex(IEntityIndex entityIndex)
        {
            if (_entityIndices.ContainsKey(entityIndex.name))
                throw new EntitasException("Cannot add entity index '" + entityIndex.name + "' to context '" + this + "'!",
                    "An entity index with this name has already been added.");
            _entityIndices.Add(entityIndex.name, entityIndex);
        }

        public IEntityIndex GetEntityIndex(string name)
        {
            IEntityIndex entityIndex;
            if (!_entityIndices.TryGetValue(name, out entityIndex))
                throw new EntitasException("Cannot get entity index '" + name + "' from context '" + this + "'!",
                    "No entity index with this name has been added.");
            return entityIndex;
        }

        /// <summary>Destroys every entity.</summary>
        public void Reset()
        {
            // Only destroys entities; Entitas's Reset also sets the creation index back to its
            // start.
            DestroyAllEntities();
        }

        static Entity AsEntity(TEntity entity) { return (Entity)(object)entity; }

        void UpdateGroupsComponentAddedOrRemoved(IEntity entity, int index, IComponent component)
        {
            var groups = _groupsForIndex[index];
            if (groups == null) return;

            // Every group is brought up to date first; only then are the changes announced.
            var tEntity = (TEntity)entity;
            var count = groups.Count;
            var changes = new GroupChanged<TEntity>[count];
            for (int i = 0; i < count; i++) changes[i] = groups[i].HandleEntity(tEntity);
            for (int i = 0; i < count; i++)
                if (changes[i] != null) changes[i](groups[i], tEntity, index, component);
        }

        void UpdateGroupsComponentReplaced(IEntity entity, int index, IComponent previousComponent, IComponent newComponent)
        {
            var groups = _groupsForIndex[index];
            if (groups == null) return;

            var tEntity = (TEntity)entity;
            for (int i = 0; i < groups.Count; i++)
                groups[i].UpdateEntity(tEntity, index, previousComponent, newComponent);
        }

        void OnDestroyEntityHandler(IEntity entity)
        {
            var tEntity = (TEntity)entity;
            if (!_entities.Remove(tEntity))
                throw new EntitasException("'" + this + "' cannot destroy " + entity + "!", "The entity does not belong to this context.");
            _entitiesCache = null;

            AsEntity(tEntity).InternalDestroy();

            if (entity.retainCount == 1)
            {
                // Only this context holds it: it can be reused at once.
                entity.OnEntityReleased -= _onEntityReleased;
                _reusableEntities.Push(tEntity);
                entity.Release(this);
                AsEntity(tEntity).RemoveAllOnEntityReleasedHandlers();
            }
            else
            {
                // Others still hold it; it is reused when the last one lets go.
                _retainedEntities.Add(tEntity);
                entity.Release(this);
            }
        }

        void OnEntityReleasedHandler(IEntity entity)
        {
            if (entity.isEnabled)
                throw new EntitasException("Cannot release " + entity + "!", "The entity has not been destroyed yet.");
            var tEntity = (TEntity)entity;
            AsEntity(tEntity).RemoveAllOnEntityReleasedHandlers();
            _retainedEntities.Remove(tEntity);
            _reusableEntities.Push(tEntity);
        }
    }
}

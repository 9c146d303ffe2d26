// Working replacement for Entitas: system interfaces, reactive systems and the Systems container.
using System.Collections.Generic;

namespace Entitas
{
    public interface ISystem { }

    public interface IInitializeSystem : ISystem
    {
        void Initialize();
    }

    public interface IExecuteSystem : ISystem
    {
        void Execute();
    }

    public interface ICleanupSystem : ISystem
    {
        void Cleanup();
    }

    public interface ITearDownSystem : ISystem
    {
        void TearDown();
    }

    /// <summary>
    /// Runs Execute(entities) with the entities its collector gathered since the last run that
    /// still pass Filter; skips the call when there are none.
    /// </summary>
    public abstract class ReactiveSystem<TEntity> : IExecuteSystem where TEntity : class, IEntity
    {
        readonly ICollector<TEntity> _collector;
        readonly List<TEntity> _buffer = new List<TEntity>();

        /// <summary>
        /// Entitas' ReactiveSystem also has a constructor taking a ready ICollector, and Activate,
        /// Deactivate and Clear methods; this stub has only this constructor and none of those
        /// methods.
        /// </summary>
        protected ReactiveSystem(IContext<TEntity> context)
        {
            _collector = GetTrigger(context);
        }

        protected abstract ICollector<TEntity> GetTrigger(IContext<TEntity> context);
        protected abstract bool Filter(TEntity entity);
        protected abstract void Execute(List<TEntity> entities);

        public void Execute()
        {
            if (_collector.count == 0) return;

            foreach (var entity in _collector.collectedEntities)
            {
                if (Filter(entity))
                {
                    entity.Retain(this);
                    _buffer.Add(entity);
                }
            }
            _collector.ClearCollectedEntities();

            if (_buffer.Count == 0) return;
            try
            {
                Execute(_buffer);
            }
            finally
            {
                foreach (var entity in _buffer) entity.Release(this);
                _buffer.Clear();
            }
        }
    }

    /// <summary>Like ReactiveSystem, with entities gathered by several collectors (each entity once).</summary>
    public abstract class MultiReactiveSystem<TEntity, TContexts> : IExecuteSystem
        where TEntity : class, IEntity
        where TContexts : class, IContexts
    {
        readonly ICollector[] _collectors;
        readonly HashSet<TEntity> _collectedEntities = new HashSet<TEntity>(ReferenceEqualityComparer.Instance);
        readonly List<TEntity> _buffer = new List<TEntity>();

        /// <summary>
        /// As with ReactiveSystem, Entitas also offers a constructor taking ready collectors, plus
        /// Activate, Deactivate and Clear; this stub has none of them.
        /// </summary>
        protected MultiReactiveSystem(TContexts contexts)
        {
            _collectors = GetTrigger(contexts);
        }

        protected abstract ICollector[] GetTrigger(TContexts contexts);
        protected abstract bool Filter(TEntity entity);
        protected abstract void Execute(List<TEntity> entities);

        public void Execute()
        {
            foreach (var collector in _collectors)
            {
                if (collector.count == 0) continue;
                foreach (var entity in collector.GetCollectedEntities<TEntity>())
                    if (_collectedEntities.Add(entity)) entity.Retain(this);
                collector.ClearCollectedEntities();
            }
            if (_collectedEntities.Count == 0) return;

            try
            {
                foreach (var entity in _collectedEntities)
                    if (Filter(entity)) _buffer.Add(entity);
                if (_buffer.Count != 0) Execute(_buffer);
            }
            finally
            {
                foreach (var entity in _collectedEntities) entity.Release(this);
                _collectedEntities.Clear();
                _buffer.Clear();
            }
        }
    }

    /// <summary>An ordered list of systems, itself a system: each call goes to the children in the order they were added.</summary>
    public class Systems : IInitializeSystem, IExecuteSystem, ICleanupSystem, ITearDownSystem
    {
        protected readonly List<IInitializeSystem> _initializeSystems = new List<IInitializeSystem>();
        protected readonly List<IExecuteSystem> _executeSystems = new List<IExecuteSystem>();
        protected readonly List<ICleanupSystem> _cleanupSystems = new List<ICleanupSystem>();
        protected readonly List<ITearDownSystem> _tearDownSystems = new List<ITearDownSystem>();

        /// <summary>
        /// Entitas' Systems also has ActivateReactiveSystems, DeactivateReactiveSystems and
        /// ClearReactiveSystems, which pass those calls down to its children; this stub has none of
        /// them.
        /// </summary>
        public Systems() { }

        public virtual Systems Add(ISystem system)
        {
            var initializeSystem = system as IInitializeSystem;
            if (initializeSystem != null) _initializeSystems.Add(initializeSystem);
            var executeSystem = system as IExecuteSystem;
            if (executeSystem != null) _executeSystems.Add(executeSystem);
            var cleanupSystem = system as ICleanupSystem;
            if (cleanupSystem != null) _cleanupSystems.Add(cleanupSystem);
            var tearDownSystem = system as ITearDownSystem;
            if (tearDownSystem != null) _tearDownSystems.Add(tearDownSystem);
            return this;
        }

        public virtual void Initialize()
        {
            for (int i = 0; i < _initializeSystems.Count; i++) _initializeSystems[i].Initialize();
        }

        public virtual void Execute()
        {
            for (int i = 0; i < _executeSystems.Count; i++) _executeSystems[i].Execute();
        }

        public virtual void Cleanup()
        {
            for (int i = 0; i < _cleanupSystems.Count; i++) _cleanupSystems[i].Cleanup();
        }

        public virtual void TearDown()
        {
            for (int i = 0; i < _tearDownSystems.Count; i++) _tearDownSystems[i].TearDown();
        }
    }
}

/*
 * Gives each game entity that gains an Asset component a view loaded by asset name. Entities
 * flagged as pooled take a view from a per-asset object pool; others get a fresh instance. The
 * pool is kept on its own game entity, which is created on first request. Each view is placed
 * under the entity's Parent view if it has one, named after the asset, linked to the entity and
 * stored as its View.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public sealed class AddViewFromResourcesSystem : ReactiveSystem<GameEntity>
{
    private readonly Contexts _contexts;
    
    public AddViewFromResourcesSystem(Contexts contexts) : base(contexts.game)
    {
        _contexts = contexts;
    }
    
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Asset);
    }

    protected override bool Filter(GameEntity entity)
    {
        // Entities that already have a view are skipped, so re-adding an asset never makes a
        // second view.
        return entity.hasAsset && !entity.hasView;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var entity in entities)
        {
            var assetName = entity.asset.Value;
            var parent = entity.hasParent ? entity.parent.Value : null;
            var view = entity.isPooled ? GetViewFromObjectPool(assetName, parent) : InstantiateView(assetName, parent);
            view.name = assetName;
            view.Link(_contexts, entity);
            entity.AddView(view);
        }
    }

    private IView GetViewFromObjectPool(string assetName, IView parent = null)
    {
        var entity = _contexts.game.GetEntityWithObjectPool(assetName);
        if (entity == null)
        {
            entity = _contexts.game.CreateEntity();
            // The factory captures the parent from the first request, so later pool misses
            // instantiate under that parent until they are reparented below.
            entity.AddObjectPool(assetName, new DesperateDevs.Utils.ObjectPool<IView>(() => InstantiateView(assetName, parent), null));
        }
        
        var view = entity.objectPool.Value.Get();
        // A null parent moves the view to the scene root.
        view.gameObject.transform.SetParent(parent?.gameObject.transform);
        // Moving it to the last sibling makes a reused view act like a newly added child.
        view.gameObject.transform.SetAsLastSibling();
        return view;
    }

    private IView InstantiateView(string assetName, IView parent = null)
    {
        var prefab = Assets.Load<GameObject>(assetName);
        var instance = Object.Instantiate(prefab, parent?.gameObject.transform);
        return instance.GetComponent<IView>();
    }
}

using Entitas.Unity;
using UnityEngine;

/// <summary>
/// Base of the views made for game entities. Link ties the GameObject to its entity; when the
/// entity is destroyed a pooled view goes back to its pool inactive and any other view is
/// destroyed.
/// </summary>
public class UnityView : MonoBehaviour, IView, IGameDestroyedListener
{
    protected GameEntity _linkedEntity;

    private Contexts _contexts;

    public virtual void Link(Contexts contexts, GameEntity entity)
    {
        _contexts = contexts;
        _linkedEntity = entity;

        // A view taken from its pool comes back inactive.
        gameObject.SetActive(true);
        gameObject.Link(entity);
        entity.AddGameDestroyedListener(this);
    }

    public virtual void OnDestroyed(GameEntity entity)
    {
        gameObject.Unlink();

        if (entity.isPooled)
        {
            // The pool for this asset was made by AddViewFromResourcesSystem when the view was
            // first requested.
            gameObject.SetActive(false);
            _contexts.game.GetEntityWithObjectPool(entity.asset.Value).objectPool.Value.Push(this);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}

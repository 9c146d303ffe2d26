using System.Collections.Generic;
using Entitas;

/// <summary>
/// Keeps the modal stack: an entity that becomes Modal is pushed and becomes the TopModal; a
/// destroyed modal leaves the stack and TopModal moves to the new top, or to none.
/// </summary>
public sealed class ModalSystem : ReactiveSystem<GameEntity>, IInitializeSystem
{
    private readonly Contexts _contexts;
    public ModalSystem(Contexts contexts) : base(contexts.game) => _contexts = contexts;

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) =>
        context.CreateCollector(GameMatcher.Modal.Added(), GameMatcher.Destroyed.Added());

    /// <summary>
    /// A destroyed entity may already have lost all its components by now, so every entity is
    /// accepted and the stack itself is checked in Execute.
    /// </summary>
    protected override bool Filter(GameEntity entity) => true;

    public void Initialize() => _contexts.game.SetModalStack(new List<GameEntity>());

    protected override void Execute(List<GameEntity> entities)
    {
        var stack = new List<GameEntity>(_contexts.game.modalStack.Value);
        stack.RemoveAll(modal => modal.isDestroyed || !modal.isModal);
        foreach (var entity in entities)
        {
            if (entity.isModal && !entity.isDestroyed && !stack.Contains(entity))
            {
                stack.Add(entity);
            }
        }

        var top = stack.Count > 0 ? stack[stack.Count - 1] : null;
        var oldTop = _contexts.game.topModalEntity;
        if (oldTop != null && oldTop != top)
        {
            oldTop.isTopModal = false;
        }

        if (top != null)
        {
            top.isTopModal = true;
        }

        // A new list, as the stack must not change in place.
        _contexts.game.ReplaceModalStack(stack);
    }
}

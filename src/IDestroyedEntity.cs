/*
 * Exposes a settable isDestroyed flag that any entity type can implement.
 */
using Entitas;

public interface IDestroyedEntity
{
    bool isDestroyed { get; set; }
}

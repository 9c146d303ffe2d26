/*
 * Removal counterpart of IAnyMutedListener, handed the affected AudioEntity.
 */
using Entitas;

public interface IAnyMutedRemovedListener
{
    void OnAnyMutedRemoved(AudioEntity entity);
}

/*
 * Callback for muted on an AudioEntity; IAnyMutedRemovedListener covers the removal side.
 */
using Entitas;

public interface IAnyMutedListener
{
    void OnAnyMuted(AudioEntity entity);
}

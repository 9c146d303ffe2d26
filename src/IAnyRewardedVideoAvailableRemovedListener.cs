/*
 * Removal counterpart of IAnyRewardedVideoAvailableListener, handed the affected AppEntity.
 */
using Entitas;

public interface IAnyRewardedVideoAvailableRemovedListener
{
    void OnAnyRewardedVideoAvailableRemoved(AppEntity entity);
}

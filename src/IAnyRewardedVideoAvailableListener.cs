/*
 * Callback for rewarded video available; its Removed listener covers the removal side.
 */
using Entitas;

public interface IAnyRewardedVideoAvailableListener
{
    void OnAnyRewardedVideoAvailable(AppEntity entity);
}

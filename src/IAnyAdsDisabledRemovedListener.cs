/*
 * Removal counterpart of IAnyAdsDisabledListener, handed the affected AppEntity.
 */
using Entitas;

public interface IAnyAdsDisabledRemovedListener
{
    void OnAnyAdsDisabledRemoved(AppEntity entity);
}

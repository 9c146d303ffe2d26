/*
 * Implemented to be handed the AppEntity through OnAnyAdsDisabled, pairing with its Removed
 * listener.
 */
using Entitas;

public interface IAnyAdsDisabledListener
{
    void OnAnyAdsDisabled(AppEntity entity);
}

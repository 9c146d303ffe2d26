/*
 * Removal counterpart of IAnyVibrationEnabledListener, handed the affected AppEntity.
 */
using Entitas;

public interface IAnyVibrationEnabledRemovedListener
{
    void OnAnyVibrationEnabledRemoved(AppEntity entity);
}

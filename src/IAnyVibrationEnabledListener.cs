/*
 * Callback for vibration enabled; IAnyVibrationEnabledRemovedListener covers the removal side.
 */
using Entitas;

public interface IAnyVibrationEnabledListener
{
    void OnAnyVibrationEnabled(AppEntity entity);
}

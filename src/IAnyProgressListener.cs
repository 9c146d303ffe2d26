/*
 * Callback receiving the AppEntity and a float progress value.
 */
using Entitas;

public interface IAnyProgressListener
{
    void OnAnyProgress(AppEntity entity, float value);
}

/*
 * Callback for the all-services-initialized signal, receiving only the AppEntity.
 */
using Entitas;

public interface IAnyAllServicesInitializedListener
{
    void OnAnyAllServicesInitialized(AppEntity entity);
}

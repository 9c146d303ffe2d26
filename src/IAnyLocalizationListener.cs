/*
 * Callback receiving the AppEntity and its new Localization value.
 */
using Entitas;

public interface IAnyLocalizationListener
{
    void OnAnyLocalization(AppEntity entity, Localization value);
}

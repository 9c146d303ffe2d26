/*
 * Callback receiving a ConfigEntity and the IThemeConfig carried as its value.
 */
using Entitas;

public interface IAnyThemeConfigListener
{
    void OnAnyThemeConfig(ConfigEntity entity, IThemeConfig value);
}

using Entitas;
using Entitas.Unity;
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class ThemeCamera : MonoBehaviour, IAnyThemeConfigListener
{
    Camera _cam;

    void Start()
    {
        _cam = GetComponent<Camera>();

        var configEntity = Contexts.sharedInstance.config.CreateEntity();
        configEntity.AddAnyThemeConfigListener(this);
        // Applies the current theme once, because the listener fires only on later changes.
        OnAnyThemeConfig(null, Contexts.sharedInstance.config.theme);
    }

    public void OnAnyThemeConfig(ConfigEntity entity, IThemeConfig value)
    {
        _cam.backgroundColor = value.CameraBackgroundColor;
    }
}

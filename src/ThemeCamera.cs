/*
 * Keeps the camera's background colour matched to the current theme config, using a listener
 * entity that is created in Start and destroyed in OnDestroy.
 */
using Entitas;
using Entitas.Unity;
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class ThemeCamera : MonoBehaviour, IAnyThemeConfigListener
{
    Camera _cam;
    ConfigEntity _listener;

    void Start()
    {
        _cam = GetComponent<Camera>();

        _listener = Contexts.sharedInstance.config.CreateEntity();
        _listener.AddAnyThemeConfigListener(this);
        // Applies the current theme right away rather than waiting for the theme to change.
        OnAnyThemeConfig(null, Contexts.sharedInstance.config.theme);
    }

    void OnDestroy()
    {
        _listener?.Destroy();
    }

    public void OnAnyThemeConfig(ConfigEntity entity, IThemeConfig value)
    {
        _cam.backgroundColor = value.CameraBackgroundColor;
    }
}

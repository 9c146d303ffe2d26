using UnityEngine;

/// <summary>
/// Root of a scene's objects. A scene loaded while the app is preloading starts hidden; its root
/// shows itself once it is needed (GameSceneRoot on game initialization).
/// </summary>
public abstract class SceneRootBehaviour : MonoBehaviour
{
    protected virtual void Awake()
    {
        if (Contexts.sharedInstance.app.isPreloading)
        {
            gameObject.SetActive(false);
        }
    }
}

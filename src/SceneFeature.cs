using System.Collections.Generic;
using Entitas;
using UnityEngine.SceneManagement;

/// <summary>
/// Preloads the scenes of the scene config while the app shows its own scene.
/// </summary>
public sealed class SceneFeature : Feature
{
    public SceneFeature(Contexts contexts)
    {
        Add(new PreloadScenesSystem(contexts));
    }
}

/// <summary>
/// Starts loading every scene from StartIndex to EndIndex (both included) additively, one app
/// entity a scene, and reports their mean progress each frame until all of them are done.
/// </summary>
public sealed class PreloadScenesSystem : IInitializeSystem, IExecuteSystem
{
    private readonly Contexts _contexts;
    private readonly IGroup<AppEntity> _scenes;
    private readonly List<AppEntity> _buffer = new List<AppEntity>();

    public PreloadScenesSystem(Contexts contexts)
    {
        _contexts = contexts;
        _scenes = contexts.app.GetGroup(AppMatcher.AsyncOperation);
    }

    /// <summary>
    /// Preloading is set before the loads start, so the scene roots they create stay hidden.
    /// </summary>
    public void Initialize()
    {
        _contexts.app.isPreloading = true;

        ISceneConfig sceneConfig = _contexts.config.scene;
        for (int i = sceneConfig.StartIndex; i <= sceneConfig.EndIndex; i++)
        {
            var entity = _contexts.app.CreateEntity();
            entity.AddSceneBuildIndex(i);
            entity.AddAsyncOperation(SceneManager.LoadSceneAsync(i, LoadSceneMode.Additive));
            entity.AddScene(SceneManager.GetSceneByBuildIndex(i));
        }
    }

    public void Execute()
    {
        if (!_contexts.app.isPreloading)
        {
            return;
        }

        float progress = 0f;
        bool isDone = true;
        foreach (var entity in _scenes.GetEntities(_buffer))
        {
            progress += entity.asyncOperation.Value.progress;
            isDone &= entity.asyncOperation.Value.isDone;
        }

        _contexts.app.ReplaceProgress(progress / _buffer.Count);

        if (isDone)
        {
            _contexts.app.areAllScenesPreloaded = true;
            _contexts.app.isPreloading = false;
        }
    }
}

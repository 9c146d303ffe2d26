// Stand-in for the Unity engine: scenes. No scene files exist here; the host registers what each
// build index holds (a method that creates its GameObjects) and LoadSceneAsync runs it over the
// following frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A scene load: progress 0, then 0.9 after a frame, then the scene is created in the
    /// next frame: progress 1 and isDone.</summary>
    public class AsyncOperation
    {
        internal int buildIndex;
        internal bool prepared;

        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Additive,
    }

    public struct Scene
    {
        // buildIndex + 1, so that default(Scene) is not valid.
        private readonly int _handle;

        internal Scene(int buildIndex) { _handle = buildIndex + 1; }

        public int buildIndex => _handle - 1;
        public bool isLoaded => SceneManager.Registered(buildIndex)?.loaded ?? false;
    }

    public static class SceneManager
    {
        internal sealed class Entry
        {
            internal Action create;
            internal bool loaded;
        }

        private static readonly Dictionary<int, Entry> _scenes = new Dictionary<int, Entry>();
        private static readonly List<AsyncOperation> _loads = new List<AsyncOperation>();

        internal static Entry Registered(int buildIndex) => _scenes.TryGetValue(buildIndex, out var entry) ? entry : null;

        /// <summary>Null (and an error in the log) for a build index that the host did not register.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
        {
            if (Registered(sceneBuildIndex) == null)
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded: it is not registered");
                return null;
            }
            var operation = new AsyncOperation { buildIndex = sceneBuildIndex };
            _loads.Add(operation);
            return operation;
        }

        public static Scene GetSceneByBuildIndex(int buildIndex) => Registered(buildIndex) != null ? new Scene(buildIndex) : default;

        /// <summary>False when the scene is not loaded.</summary>
        public static bool SetActiveScene(Scene scene) => scene.isLoaded;

        internal static void Register(int buildIndex, Action create) =>
            _scenes[buildIndex] = new Entry { create = create };

        /// <summary>One frame of every load in progress.</summary>
        internal static void Step()
        {
            foreach (var operation in _loads.ToArray())
            {
                if (!operation.prepared)
                {
                    operation.prepared = true;
                    operation.progress = 0.9f;
                }
                else
                {
                    _loads.Remove(operation);
                    Activate(operation);
                }
            }
        }

        private static void Activate(AsyncOperation operation)
        {
            var entry = _scenes[operation.buildIndex];
            try
            {
                entry.create();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            entry.loaded = true;
            operation.progress = 1f;
            operation.isDone = true;
        }

        internal static void ResetState()
        {
            _scenes.Clear();
            _loads.Clear();
        }
    }
}

// Stand-in for the Unity engine: scenes. No scene files exist here; the host registers what each
// build index holds (a method that creates its GameObjects) and LoadSceneAsync runs it over the
// following frames.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>A scene load: progress 0, then 0.9 after a frame, then (when activation is allowed)
    /// the scene is created in the next frame: progress 1 and isDone.</summary>
    public class AsyncOperation
    {
        internal int buildIndex;
        internal LoadSceneMode mode;
        internal bool prepared;

        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive,
    }

    public struct Scene
    {
        // buildIndex + 1, so that default(Scene) is not valid.
        private readonly int _handle;

        internal Scene(int buildIndex) { _handle = buildIndex + 1; }

        public int buildIndex => _handle - 1;
        public string name => SceneManager.Registered(buildIndex)?.name;
        public bool isLoaded => SceneManager.Registered(buildIndex)?.loaded ?? false;

        /// <summary>The live roots created while this scene was loading (or while it was active).</summary>
        public GameObject[] GetRootGameObjects()
        {
            var index = buildIndex;
            return EngineHost.roots.FindAll(r => !r.destroyed && r.sceneBuildIndex == index).ToArray();
        }
    }

    public static class SceneManager
    {
        internal sealed class Entry
        {
            internal string name;
            internal Action create;
            internal bool loaded;
        }

        private static readonly Dictionary<int, Entry> _scenes = new Dictionary<int, Entry>();
        private static readonly List<AsyncOperation> _loads = new List<AsyncOperation>();
        private static int _active = -1;
        private static int? _loading;

        /// <summary>The scene that new root objects belong to: the one loading, else the active one.</summary>
        internal static int CurrentSceneBuildIndex => _loading ?? _active;

        internal static Entry Registered(int buildIndex) => _scenes.TryGetValue(buildIndex, out var entry) ? entry : null;

        /// <summary>Null (and an error in the log) for a build index that the host did not register.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (Registered(sceneBuildIndex) == null)
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded: it is not registered");
                return null;
            }
            var operation = new AsyncOperation { buildIndex = sceneBuildIndex, mode = mode };
            _loads.Add(operation);
            return operation;
        }

        public static Scene GetSceneByBuildIndex(int buildIndex) => Registered(buildIndex) != null ? new Scene(buildIndex) : default;

        /// <summary>False when the scene is not loaded.</summary>
        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            _active = scene.buildIndex;
            return true;
        }

        internal static void Register(int buildIndex, string name, Action create) =>
            _scenes[buildIndex] = new Entry { name = name, create = create };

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
                else if (operation.allowSceneActivation)
                {
                    _loads.Remove(operation);
                    Activate(operation);
                }
            }
        }

        /// <summary>Single mode first destroys every scene object and unloads the other scenes.</summary>
        private static void Activate(AsyncOperation operation)
        {
            var entry = _scenes[operation.buildIndex];
            if (operation.mode == LoadSceneMode.Single)
            {
                foreach (var root in EngineHost.roots.ToArray()) EngineHost.DestroyNow(root);
                foreach (var other in _scenes.Values) other.loaded = false;
            }
            _loading = operation.buildIndex;
            try
            {
                entry.create();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                _loading = null;
            }
            entry.loaded = true;
            if (operation.mode == LoadSceneMode.Single || Registered(_active)?.loaded != true) _active = operation.buildIndex;
            operation.progress = 1f;
            operation.isDone = true;
        }

        internal static void ResetState()
        {
            _scenes.Clear();
            _loads.Clear();
            _active = -1;
            _loading = null;
        }
    }
}

// Stand-in for the Unity engine: the host-facing side (EngineHost: frames, pointer events, scene
// registration, device settings, reset), the MonoBehaviour life cycle, and Time.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// What the engine does around the project's code. Used by the example and the tests only.
    /// </summary>
    public static class EngineHost
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Object> _pendingDestroys = new List<Object>();

        /// <summary>Seconds per frame before Time.timeScale (1/60).</summary>
        public static float FrameTime => 1f / 60f;

        /// <summary>ISO 3166 alpha-2 country of the device, as the Android locale plugin answers it.</summary>
        public static string DeviceCountry { get; set; } = "US";

        /// <summary>Scene roots in creation order (live objects only).</summary>
        public static IEnumerable<GameObject> RootObjects => roots.FindAll(r => !r.destroyed);

        /// <summary>
        /// One frame: Start for every active and enabled behaviour not yet started (creation order;
        /// also those created meanwhile), Update for the started ones (those created during Update
        /// start next frame), tweens, scene loads, then the deferred destroys.
        /// </summary>
        public static void RunFrame()
        {
            for (var i = 0; i < behaviours.Count; i++)
            {
                var behaviour = behaviours[i];
                if (!behaviour.destroyed && behaviour.onEnableCalled && !behaviour.started)
                {
                    behaviour.started = true;
                    Lifecycle.Call(behaviour, "Start");
                }
            }
            foreach (var behaviour in behaviours.ToArray())
            {
                if (!behaviour.destroyed && behaviour.started && behaviour.onEnableCalled) Lifecycle.Call(behaviour, "Update");
            }
            try
            {
                DG.Tweening.DOTween.Step(Time.deltaTime);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            SceneManager.Step();
            while (_pendingDestroys.Count > 0)
            {
                var obj = _pendingDestroys[0];
                _pendingDestroys.RemoveAt(0);
                DestroyNow(obj);
            }
            behaviours.RemoveAll(b => b.destroyed);
        }

        public static void RunFrames(int count)
        {
            for (var i = 0; i < count; i++) RunFrame();
        }

        public static void PointerDown(GameObject target) => Deliver<IPointerDownHandler>(target, (h, e) => h.OnPointerDown(e));
        public static void PointerUp(GameObject target) => Deliver<IPointerUpHandler>(target, (h, e) => h.OnPointerUp(e));
        public static void Click(GameObject target) => Deliver<IPointerClickHandler>(target, (h, e) => h.OnPointerClick(e));
        public static void PointerExit(GameObject target) => Deliver<IPointerExitHandler>(target, (h, e) => h.OnPointerExit(e));

        /// <summary>
        /// To every enabled component of an active GameObject that handles the event.
        /// </summary>
        private static void Deliver<THandler>(GameObject target, Action<THandler, PointerEventData> send) where THandler : class
        {
            if (target == null || !target.activeInHierarchy) return;
            var eventData = new PointerEventData();
            foreach (var component in target.components.ToArray())
            {
                if (!(component is THandler handler) || component.destroyed) continue;
                if (component is Behaviour behaviour && !behaviour.IsActiveAndEnabled) continue;
                try
                {
                    send(handler, eventData);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        /// <summary>A live object by the names on its path from a scene root, e.g. "Root/Canvas/Button".</summary>
        public static GameObject Find(string path)
        {
            var parts = path.Split(new[] { '/' }, 2);
            var root = roots.Find(r => !r.destroyed && r.name == parts[0]);
            if (root is null || parts.Length == 1) return root;
            var found = root.transform.Find(parts[1]);
            return found is null ? null : found.go;
        }

        public static void ApplicationPause(bool paused)
        {
            foreach (var behaviour in behaviours.ToArray())
            {
                if (!behaviour.destroyed && behaviour.onEnableCalled) Lifecycle.Call(behaviour, "OnApplicationPause", paused);
            }
        }

        /// <summary>OnApplicationQuit on every active behaviour, then PlayerPrefs.Save().</summary>
        public static void Quit()
        {
            foreach (var behaviour in behaviours.ToArray())
            {
                if (!behaviour.destroyed && behaviour.onEnableCalled) Lifecycle.Call(behaviour, "OnApplicationQuit");
            }
            PlayerPrefs.Save();
        }

        /// <summary>What a build index holds: SceneManager.LoadSceneAsync runs create to build it.</summary>
        public static void RegisterScene(int buildIndex, string name, Action create) => SceneManager.Register(buildIndex, create);

        /// <summary>
        /// For tests: drops every scene object without callbacks (they compare equal to null), the
        /// pending destroys, the tweens, the registered scenes and loads, resets Time, and reloads
        /// PlayerPrefs from the file under Application.persistentDataPath.
        /// </summary>
        public static void Reset()
        {
            void Drop(GameObject go)
            {
                go.destroyed = true;
                go.inScene = false;
                foreach (var component in go.components) component.destroyed = true;
                foreach (var child in go._transform.children) Drop(child.go);
            }
            foreach (var root in roots) Drop(root);
            foreach (var behaviour in behaviours) behaviour.destroyed = true;
            roots.Clear();
            behaviours.Clear();
            _pendingDestroys.Clear();
            DG.Tweening.DOTween.KillAll();
            SceneManager.ResetState();
            Time.ResetState();
            PlayerPrefs.Reload();
        }

        /// <summary>A new scene object (created as a root), registered with its behaviours.</summary>
        internal static void EnterScene(GameObject go)
        {
            go.inScene = true;
            if (go._transform._parent is null) roots.Add(go);
            foreach (var component in go.components)
            {
                if (component is MonoBehaviour behaviour) behaviours.Add(behaviour);
            }
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!Object.IsNull(obj) && !_pendingDestroys.Contains(obj)) _pendingDestroys.Add(obj);
        }

        /// <summary>OnDisable then OnDestroy for the behaviours concerned, then the object is gone.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            switch (obj)
            {
                case GameObject go:
                    var objects = new List<GameObject>();
                    void Collect(GameObject g)
                    {
                        objects.Add(g);
                        foreach (var child in g._transform.children) Collect(child.go);
                    }
                    Collect(go);
                    var scripts = new List<MonoBehaviour>();
                    foreach (var g in objects) scripts.AddRange(g.GetComponents<MonoBehaviour>());
                    foreach (var script in scripts) Lifecycle.Disable(script);
                    foreach (var script in scripts)
                    {
                        if (script.awoken) Lifecycle.Call(script, "OnDestroy");
                    }
                    go._transform.Detach();
                    foreach (var g in objects)
                    {
                        g.destroyed = true;
                        foreach (var component in g.components) component.destroyed = true;
                    }
                    break;
                case Transform transform:
                    Debug.LogError("Destroying the Transform of " + transform.go.name + " is not allowed; destroy its GameObject");
                    break;
                case Component component:
                    if (component is MonoBehaviour behaviour)
                    {
                        Lifecycle.Disable(behaviour);
                        if (behaviour.awoken) Lifecycle.Call(behaviour, "OnDestroy");
                    }
                    component.go.components.Remove(component);
                    component.destroyed = true;
                    break;
                default:
                    obj.destroyed = true;
                    break;
            }
        }
    }

    /// <summary>
    /// Brings a behaviour's life cycle in line with its state. The methods are found by name on the
    /// behaviour's class or its base classes (any access level); the most derived one is called.
    /// An exception from one is logged and does not stop the caller.
    /// </summary>
    internal static class Lifecycle
    {
        private static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();

        internal static void Call(MonoBehaviour behaviour, string name, params object[] args)
        {
            var method = Find(behaviour.GetType(), name, args.Length == 1 ? new[] { typeof(bool) } : Type.EmptyTypes);
            if (method is null) return;
            try
            {
                method.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        private static MethodInfo Find(Type type, string name, Type[] parameters)
        {
            lock (_methods)
            {
                if (_methods.TryGetValue((type, name), out var method)) return method;
                const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                for (var t = type; method is null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(name, flags, null, parameters, null);
                }
                return _methods[(type, name)] = method;
            }
        }

        /// <summary>Awake at the first time the GameObject is active in the hierarchy, then
        /// OnEnable / OnDisable when "active and enabled" changes.</summary>
        internal static void Refresh(MonoBehaviour behaviour)
        {
            var go = behaviour.go;
            if (behaviour.destroyed || go is null || !go.inScene) return;
            if (!behaviour.awoken && go.activeInHierarchy)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
                if (behaviour.destroyed) return;
            }
            var shouldRun = behaviour.awoken && behaviour.IsActiveAndEnabled;
            if (shouldRun && !behaviour.onEnableCalled)
            {
                behaviour.onEnableCalled = true;
                Call(behaviour, "OnEnable");
            }
            else if (!shouldRun)
            {
                Disable(behaviour);
            }
        }

        internal static void Disable(MonoBehaviour behaviour)
        {
            if (!behaviour.onEnableCalled) return;
            behaviour.onEnableCalled = false;
            Call(behaviour, "OnDisable");
        }

        /// <summary>Refresh for every behaviour of the subtree, parents first, in component order.</summary>
        internal static void RefreshTree(GameObject go)
        {
            foreach (var component in go.components.ToArray())
            {
                if (component is MonoBehaviour behaviour) Refresh(behaviour);
            }
            foreach (var child in go._transform.children.ToArray()) RefreshTree(child.go);
        }
    }

    public static class Time
    {
        /// <summary>EngineHost.FrameTime * timeScale.</summary>
        public static float deltaTime => EngineHost.FrameTime * timeScale;
        public static float timeScale { get; set; } = 1f;

        internal static void ResetState()
        {
            timeScale = 1f;
        }
    }
}

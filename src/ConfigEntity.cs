/// <summary>
/// Stores configuration in the config context: one list of IAnyThemeConfigListener and six
/// components that wrap an IAppConfig, IGameConfig, ISceneConfig, IServiceConfig, IThemeConfig or
/// IViewConfig. Each component is reached by a ConfigComponentsLookup index through a getter, a
/// has-check, Add (for a component not yet present), Replace (which adds or swaps) and Remove. The
/// single-listener overloads change the stored list and set it again through Replace. When the list
/// becomes empty, its component is removed unless the caller asks to keep it.
/// </summary>
public sealed class ConfigEntity : Entitas.Entity {

    /// <summary>
    /// Check hasAnyThemeConfigListener before reading, because the component only exists after the
    /// first listener is added.
    /// </summary>
    public AnyThemeConfigListenerComponent anyThemeConfigListener { get { return (AnyThemeConfigListenerComponent)GetComponent(ConfigComponentsLookup.AnyThemeConfigListener); } }
    public bool hasAnyThemeConfigListener { get { return HasComponent(ConfigComponentsLookup.AnyThemeConfigListener); } }

    /// <summary>
    /// Entitas rejects adding a component that is already present. Use Replace when the list may
    /// already be stored.
    /// </summary>
    public void AddAnyThemeConfigListener(System.Collections.Generic.List<IAnyThemeConfigListener> newValue) {
        var index = ConfigComponentsLookup.AnyThemeConfigListener;
        // Instances may come from the component pool, so value is always assigned here and never
        // relied on from a previous use.
        var component = (AnyThemeConfigListenerComponent)CreateComponent(index, typeof(AnyThemeConfigListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the component if it is absent, otherwise puts a new instance in place of the old one.
    /// </summary>
    public void ReplaceAnyThemeConfigListener(System.Collections.Generic.List<IAnyThemeConfigListener> newValue) {
        var index = ConfigComponentsLookup.AnyThemeConfigListener;
        var component = (AnyThemeConfigListenerComponent)CreateComponent(index, typeof(AnyThemeConfigListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyThemeConfigListener() {
        RemoveComponent(ConfigComponentsLookup.AnyThemeConfigListener);
    }

    /// <summary>
    /// The first call creates the list. Later calls append to that same list object, then set it
    /// again through Replace. Example: with [A], adding B leaves [A, B] in a new component.
    /// </summary>
    public void AddAnyThemeConfigListener(IAnyThemeConfigListener value) {
        var list = hasAnyThemeConfigListener
            ? anyThemeConfigListener.value
            : new System.Collections.Generic.List<IAnyThemeConfigListener>();
        list.Add(value);
        ReplaceAnyThemeConfigListener(list);
    }

    /// <summary>
    /// The component must already be present, because the next line reads it.
    /// </summary>
    public void RemoveAnyThemeConfigListener(IAnyThemeConfigListener value, bool removeComponentWhenEmpty = true) {
        var list = anyThemeConfigListener.value;
        // Removing a listener that isn't in the list changes nothing, but the component is still
        // replaced below.
        list.Remove(value);
        // Example: removing A from [A] gives a count of 0, so by default the component is removed.
        // Passing false keeps it with an empty list.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyThemeConfigListener();
        } else {
            ReplaceAnyThemeConfigListener(list);
        }
    }

    /// <summary>
    /// Holds an IAppConfig in value. Check hasAppConfig before reading.
    /// </summary>
    public AppConfigComponent appConfig { get { return (AppConfigComponent)GetComponent(ConfigComponentsLookup.AppConfig); } }
    public bool hasAppConfig { get { return HasComponent(ConfigComponentsLookup.AppConfig); } }

    /// <summary>
    /// Fails in Entitas if an AppConfig component is already present.
    /// </summary>
    public void AddAppConfig(IAppConfig newValue) {
        var index = ConfigComponentsLookup.AppConfig;
        var component = (AppConfigComponent)CreateComponent(index, typeof(AppConfigComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps, so it can run whether or not a config is already set.
    /// </summary>
    public void ReplaceAppConfig(IAppConfig newValue) {
        var index = ConfigComponentsLookup.AppConfig;
        var component = (AppConfigComponent)CreateComponent(index, typeof(AppConfigComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAppConfig() {
        RemoveComponent(ConfigComponentsLookup.AppConfig);
    }

    /// <summary>
    /// Holds an IGameConfig, with the same has-check-before-read rule.
    /// </summary>
    public GameConfigComponent gameConfig { get { return (GameConfigComponent)GetComponent(ConfigComponentsLookup.GameConfig); } }
    public bool hasGameConfig { get { return HasComponent(ConfigComponentsLookup.GameConfig); } }

    public void AddGameConfig(IGameConfig newValue) {
        var index = ConfigComponentsLookup.GameConfig;
        var component = (GameConfigComponent)CreateComponent(index, typeof(GameConfigComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the component if it is absent, otherwise replaces the stored IGameConfig.
    /// </summary>
    public void ReplaceGameConfig(IGameConfig newValue) {
        var index = ConfigComponentsLookup.GameConfig;
        var component = (GameConfigComponent)CreateComponent(index, typeof(GameConfigComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveGameConfig() {
        RemoveComponent(ConfigComponentsLookup.GameConfig);
    }

    /// <summary>
    /// Holds an ISceneConfig in value.
    /// </summary>
    public SceneConfigComponent sceneConfig { get { return (SceneConfigComponent)GetComponent(ConfigComponentsLookup.SceneConfig); } }
    public bool hasSceneConfig { get { return HasComponent(ConfigComponentsLookup.SceneConfig); } }

    public void AddSceneConfig(ISceneConfig newValue) {
        var index = ConfigComponentsLookup.SceneConfig;
        var component = (SceneConfigComponent)CreateComponent(index, typeof(SceneConfigComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the component if it is absent, otherwise swaps in a component with the new
    /// ISceneConfig.
    /// </summary>
    public void ReplaceSceneConfig(ISceneConfig newValue) {
        var index = ConfigComponentsLookup.SceneConfig;
        var component = (SceneConfigComponent)CreateComponent(index, typeof(SceneConfigComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSceneConfig() {
        RemoveComponent(ConfigComponentsLookup.SceneConfig);
    }

    /// <summary>
    /// Holds an IServiceConfig in value. Check hasServiceConfig before reading.
    /// </summary>
    public ServiceConfigComponent serviceConfig { get { return (ServiceConfigComponent)GetComponent(ConfigComponentsLookup.ServiceConfig); } }
    public bool hasServiceConfig { get { return HasComponent(ConfigComponentsLookup.ServiceConfig); } }

    public void AddServiceConfig(IServiceConfig newValue) {
        var index = ConfigComponentsLookup.ServiceConfig;
        var component = (ServiceConfigComponent)CreateComponent(index, typeof(ServiceConfigComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace works whether or not an IServiceConfig is already stored.
    /// </summary>
    public void ReplaceServiceConfig(IServiceConfig newValue) {
        var index = ConfigComponentsLookup.ServiceConfig;
        var component = (ServiceConfigComponent)CreateComponent(index, typeof(ServiceConfigComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveServiceConfig() {
        RemoveComponent(ConfigComponentsLookup.ServiceConfig);
    }

    /// <summary>
    /// Holds an IThemeConfig. This is stored apart from the theme listener list above, and this
    /// code does not call those listeners.
    /// </summary>
    public ThemeConfigComponent themeConfig { get { return (ThemeConfigComponent)GetComponent(ConfigComponentsLookup.ThemeConfig); } }
    public bool hasThemeConfig { get { return HasComponent(ConfigComponentsLookup.ThemeConfig); } }

    public void AddThemeConfig(IThemeConfig newValue) {
        var index = ConfigComponentsLookup.ThemeConfig;
        var component = (ThemeConfigComponent)CreateComponent(index, typeof(ThemeConfigComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the component if it is absent, otherwise swaps in one with the new IThemeConfig.
    /// </summary>
    public void ReplaceThemeConfig(IThemeConfig newValue) {
        var index = ConfigComponentsLookup.ThemeConfig;
        var component = (ThemeConfigComponent)CreateComponent(index, typeof(ThemeConfigComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveThemeConfig() {
        RemoveComponent(ConfigComponentsLookup.ThemeConfig);
    }

    /// <summary>
    /// Holds an IViewConfig in value. Check hasViewConfig before reading.
    /// </summary>
    public ViewConfigComponent viewConfig { get { return (ViewConfigComponent)GetComponent(ConfigComponentsLookup.ViewConfig); } }
    public bool hasViewConfig { get { return HasComponent(ConfigComponentsLookup.ViewConfig); } }

    public void AddViewConfig(IViewConfig newValue) {
        var index = ConfigComponentsLookup.ViewConfig;
        var component = (ViewConfigComponent)CreateComponent(index, typeof(ViewConfigComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the component if it is absent, otherwise replaces the stored IViewConfig.
    /// </summary>
    public void ReplaceViewConfig(IViewConfig newValue) {
        var index = ConfigComponentsLookup.ViewConfig;
        var component = (ViewConfigComponent)CreateComponent(index, typeof(ViewConfigComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas rejects removing a component that isn't there, so check hasViewConfig first.
    /// </summary>
    public void RemoveViewConfig() {
        RemoveComponent(ConfigComponentsLookup.ViewConfig);
    }
}

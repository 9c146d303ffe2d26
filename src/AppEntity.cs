/// <summary>
/// Gives each app-context entity typed access to its components: boolean properties for field-less
/// flags, Add/Replace/Remove methods for data components, and listener lists for the Any and Self
/// events the components declare. Every member maps to one slot through AppComponentsLookup. Every
/// write goes through Entitas's AddComponent, ReplaceComponent or RemoveComponent, so groups,
/// reactive collectors such as the one in AdsAppPauseSystem, and event listeners see the change.
/// Flags use a pooled instance when one is available, and otherwise a single static instance per
/// type. Data components come from CreateComponent and are filled before they are attached, so the
/// change is announced with the values already in place.
/// </summary>
public sealed class AppEntity : Entitas.Entity, IDestroyedEntity {

    /// <summary>
    /// Used by every entity whose flag is set while the pool is empty. AdsDisabled has no fields,
    /// so one instance cannot carry data that differs between entities.
    /// </summary>
    static readonly AdsDisabledComponent adsDisabledComponent = new AdsDisabledComponent();

    /// <summary>
    /// True while the entity holds AdsDisabled. DestroyBannerSystem's collector picks the entity up
    /// when this turns true. Its filter rechecks the flag, so nothing happens if the flag was
    /// turned off again before the system ran.
    /// </summary>
    public bool isAdsDisabled {
        get { return HasComponent(AppComponentsLookup.AdsDisabled); }
        set {
            // Acting only on a real change means setting true twice adds once, and setting false
            // on an entity without the flag removes nothing. No repeated added or removed change
            // reaches groups, collectors or listeners.
            if (value != isAdsDisabled) {
                var index = AppComponentsLookup.AdsDisabled;
                if (value) {
                    // A pooled instance is taken first; the static instance is the fallback when
                    // the pool for this index is empty.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : adsDisabledComponent;

                    // Adding through the entity, rather than setting a field, is what notifies the
                    // context's groups and the AdsDisabled collector.
                    AddComponent(index, component);
                } else {
                    // The AnyAdsDisabledRemoved listeners hear this removal, because the component
                    // declares an event for both directions.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The field-less instance for AllScenesPreloaded, used whenever the pool at its index has
    /// nothing to give.
    /// </summary>
    static readonly AllScenesPreloadedComponent allScenesPreloadedComponent = new AllScenesPreloadedComponent();

    /// <summary>
    /// Named with the "are" prefix from FlagPrefix. The component declares only an added event, so
    /// listeners learn when preloading completes but nothing reports the flag being cleared.
    /// </summary>
    public bool areAllScenesPreloaded {
        get { return HasComponent(AppComponentsLookup.AllScenesPreloaded); }
        set {
            // Same guard as the other flags: writing the value the flag already has is ignored.
            if (value != areAllScenesPreloaded) {
                var index = AppComponentsLookup.AllScenesPreloaded;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : allScenesPreloadedComponent;

                    // Adding this flag raises the only event AllScenesPreloaded declares, the
                    // added one.
                    AddComponent(index, component);
                } else {
                    // Clearing the flag still updates groups, but no removed event is declared, so
                    // no Any listener is told.
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly AllServicesInitializedComponent allServicesInitializedComponent = new AllServicesInitializedComponent();

    /// <summary>
    /// AllServicesInitializedSystem sets this to true on the first execution in which no entity
    /// holds PendingInitialization. That system checks the flag first and never writes false.
    /// </summary>
    public bool areAllServicesInitialized {
        get { return HasComponent(AppComponentsLookup.AllServicesInitialized); }
        set {
            if (value != areAllServicesInitialized) {
                var index = AppComponentsLookup.AllServicesInitialized;
                if (value) {
                    // Pool first, static instance second, as for every flag here. Either way the
                    // component has no fields.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : allServicesInitializedComponent;

                    // The added change reaches the AnyAllServicesInitialized listeners once the
                    // last pending initialization is gone.
                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Holds the listener list for AdsDisabled being added. GetComponent's result is cast directly,
    /// so read this only after hasAnyAdsDisabledListener is true.
    /// </summary>
    public AnyAdsDisabledListenerComponent anyAdsDisabledListener { get { return (AnyAdsDisabledListenerComponent)GetComponent(AppComponentsLookup.AnyAdsDisabledListener); } }
    public bool hasAnyAdsDisabledListener { get { return HasComponent(AppComponentsLookup.AnyAdsDisabledListener); } }

    /// <summary>
    /// Takes a whole list. CreateComponent supplies a pooled or new instance, and the list is set
    /// before AddComponent, so the added change already carries it. Call this only when
    /// hasAnyAdsDisabledListener is false.
    /// </summary>
    public void AddAnyAdsDisabledListener(System.Collections.Generic.List<IAnyAdsDisabledListener> newValue) {
        var index = AppComponentsLookup.AnyAdsDisabledListener;
        var component = (AnyAdsDisabledListenerComponent)CreateComponent(index, typeof(AnyAdsDisabledListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not the component is present. The single-listener overload below relies on
    /// this when it builds the first list.
    /// </summary>
    public void ReplaceAnyAdsDisabledListener(System.Collections.Generic.List<IAnyAdsDisabledListener> newValue) {
        var index = AppComponentsLookup.AnyAdsDisabledListener;
        var component = (AnyAdsDisabledListenerComponent)CreateComponent(index, typeof(AnyAdsDisabledListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the component and its whole list at once. The per-listener overload below calls this
    /// when its list becomes empty.
    /// </summary>
    public void RemoveAnyAdsDisabledListener() {
        RemoveComponent(AppComponentsLookup.AnyAdsDisabledListener);
    }

    /// <summary>
    /// Grows the list in place. With [A] registered, adding B changes that same list to [A, B] and
    /// replaces the component with it, so the change is announced. With no component, a new list
    /// [B] is made and Replace adds it. List&lt;T&gt; keeps duplicates, so adding A again gives [A,
    /// B, A].
    /// </summary>
    public void AddAnyAdsDisabledListener(IAnyAdsDisabledListener value) {
        var list = hasAnyAdsDisabledListener
            ? anyAdsDisabledListener.value
            : new System.Collections.Generic.List<IAnyAdsDisabledListener>();
        list.Add(value);
        ReplaceAnyAdsDisabledListener(list);
    }

    /// <summary>
    /// Reads the list without a has-check, so the component must be present. From [A, B], removing
    /// A leaves [B] and replaces the component. Removing B then leaves nothing, and with the
    /// default true the component is removed. A listener that is not in the list changes nothing,
    /// but Replace still runs.
    /// </summary>
    public void RemoveAnyAdsDisabledListener(IAnyAdsDisabledListener value, bool removeComponentWhenEmpty = true) {
        var list = anyAdsDisabledListener.value;
        list.Remove(value);
        // Passing false keeps a component with an empty list instead of removing it.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyAdsDisabledListener();
        } else {
            ReplaceAnyAdsDisabledListener(list);
        }
    }

    /// <summary>
    /// The list for AdsDisabled being removed. It is kept apart from the added list, so a listener
    /// can hear only one direction.
    /// </summary>
    public AnyAdsDisabledRemovedListenerComponent anyAdsDisabledRemovedListener { get { return (AnyAdsDisabledRemovedListenerComponent)GetComponent(AppComponentsLookup.AnyAdsDisabledRemovedListener); } }
    public bool hasAnyAdsDisabledRemovedListener { get { return HasComponent(AppComponentsLookup.AnyAdsDisabledRemovedListener); } }

    /// <summary>
    /// A fresh component from CreateComponent, filled before it is added. This is for an entity
    /// that does not have the component yet.
    /// </summary>
    public void AddAnyAdsDisabledRemovedListener(System.Collections.Generic.List<IAnyAdsDisabledRemovedListener> newValue) {
        var index = AppComponentsLookup.AnyAdsDisabledRemovedListener;
        var component = (AnyAdsDisabledRemovedListenerComponent)CreateComponent(index, typeof(AnyAdsDisabledRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in a new list for AdsDisabled removal listeners. A caller may pass the list it already
    /// holds, as the single-listener overload does.
    /// </summary>
    public void ReplaceAnyAdsDisabledRemovedListener(System.Collections.Generic.List<IAnyAdsDisabledRemovedListener> newValue) {
        var index = AppComponentsLookup.AnyAdsDisabledRemovedListener;
        var component = (AnyAdsDisabledRemovedListenerComponent)CreateComponent(index, typeof(AnyAdsDisabledRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops every removal listener together, including any that was registered twice.
    /// </summary>
    public void RemoveAnyAdsDisabledRemovedListener() {
        RemoveComponent(AppComponentsLookup.AnyAdsDisabledRemovedListener);
    }

    /// <summary>
    /// Registers one listener for the removal direction, with the same read-then-replace steps as
    /// the added list. A new list is started when none exists.
    /// </summary>
    public void AddAnyAdsDisabledRemovedListener(IAnyAdsDisabledRemovedListener value) {
        var list = hasAnyAdsDisabledRemovedListener
            ? anyAdsDisabledRemovedListener.value
            : new System.Collections.Generic.List<IAnyAdsDisabledRemovedListener>();
        list.Add(value);
        ReplaceAnyAdsDisabledRemovedListener(list);
    }

    /// <summary>
    /// If the listener is listed twice, one call takes out only its first entry, so the call must
    /// be repeated to remove it completely.
    /// </summary>
    public void RemoveAnyAdsDisabledRemovedListener(IAnyAdsDisabledRemovedListener value, bool removeComponentWhenEmpty = true) {
        var list = anyAdsDisabledRemovedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyAdsDisabledRemovedListener();
        } else {
            ReplaceAnyAdsDisabledRemovedListener(list);
        }
    }

    /// <summary>
    /// Listeners here are told when AllScenesPreloaded is added. The component declares no removed
    /// event, so it has no removed list.
    /// </summary>
    public AnyAllScenesPreloadedListenerComponent anyAllScenesPreloadedListener { get { return (AnyAllScenesPreloadedListenerComponent)GetComponent(AppComponentsLookup.AnyAllScenesPreloadedListener); } }
    public bool hasAnyAllScenesPreloadedListener { get { return HasComponent(AppComponentsLookup.AnyAllScenesPreloadedListener); } }

    /// <summary>
    /// Installs a ready-made list as the whole AllScenesPreloaded listener set. Callers that add
    /// only one listener use the overload further down.
    /// </summary>
    public void AddAnyAllScenesPreloadedListener(System.Collections.Generic.List<IAnyAllScenesPreloadedListener> newValue) {
        var index = AppComponentsLookup.AnyAllScenesPreloadedListener;
        var component = (AnyAllScenesPreloadedListenerComponent)CreateComponent(index, typeof(AnyAllScenesPreloadedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Used directly, this replaces the whole listener set: a listener not in the new list is no
    /// longer on the component.
    /// </summary>
    public void ReplaceAnyAllScenesPreloadedListener(System.Collections.Generic.List<IAnyAllScenesPreloadedListener> newValue) {
        var index = AppComponentsLookup.AnyAllScenesPreloadedListener;
        var component = (AnyAllScenesPreloadedListenerComponent)CreateComponent(index, typeof(AnyAllScenesPreloadedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyAllScenesPreloadedListener() {
        RemoveComponent(AppComponentsLookup.AnyAllScenesPreloadedListener);
    }

    /// <summary>
    /// Like the other Any lists, registering reuses the existing list object, so a caller that
    /// still holds that list sees the new entry too.
    /// </summary>
    public void AddAnyAllScenesPreloadedListener(IAnyAllScenesPreloadedListener value) {
        var list = hasAnyAllScenesPreloadedListener
            ? anyAllScenesPreloadedListener.value
            : new System.Collections.Generic.List<IAnyAllScenesPreloadedListener>();
        list.Add(value);
        ReplaceAnyAllScenesPreloadedListener(list);
    }

    public void RemoveAnyAllScenesPreloadedListener(IAnyAllScenesPreloadedListener value, bool removeComponentWhenEmpty = true) {
        var list = anyAllScenesPreloadedListener.value;
        list.Remove(value);
        // Emptying the list removes the component only while removeComponentWhenEmpty is true. A
        // later AddAnyAllScenesPreloadedListener then starts from a new list.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyAllScenesPreloadedListener();
        } else {
            ReplaceAnyAllScenesPreloadedListener(list);
        }
    }

    /// <summary>
    /// Listener list for AllServicesInitialized being added, read without a check like the others.
    /// </summary>
    public AnyAllServicesInitializedListenerComponent anyAllServicesInitializedListener { get { return (AnyAllServicesInitializedListenerComponent)GetComponent(AppComponentsLookup.AnyAllServicesInitializedListener); } }
    public bool hasAnyAllServicesInitializedListener { get { return HasComponent(AppComponentsLookup.AnyAllServicesInitializedListener); } }

    /// <summary>
    /// Builds the component around a list the caller owns. Later single adds change that same list
    /// object.
    /// </summary>
    public void AddAnyAllServicesInitializedListener(System.Collections.Generic.List<IAnyAllServicesInitializedListener> newValue) {
        var index = AppComponentsLookup.AnyAllServicesInitializedListener;
        var component = (AnyAllServicesInitializedListenerComponent)CreateComponent(index, typeof(AnyAllServicesInitializedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Every single-listener add and remove for this event ends in this call.
    /// </summary>
    public void ReplaceAnyAllServicesInitializedListener(System.Collections.Generic.List<IAnyAllServicesInitializedListener> newValue) {
        var index = AppComponentsLookup.AnyAllServicesInitializedListener;
        var component = (AnyAllServicesInitializedListenerComponent)CreateComponent(index, typeof(AnyAllServicesInitializedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the list outright, whatever it holds. The removeComponentWhenEmpty path below
    /// reaches the same result only once the list is empty.
    /// </summary>
    public void RemoveAnyAllServicesInitializedListener() {
        RemoveComponent(AppComponentsLookup.AnyAllServicesInitializedListener);
    }

    public void AddAnyAllServicesInitializedListener(IAnyAllServicesInitializedListener value) {
        var list = hasAnyAllServicesInitializedListener
            ? anyAllServicesInitializedListener.value
            : new System.Collections.Generic.List<IAnyAllServicesInitializedListener>();
        list.Add(value);
        ReplaceAnyAllServicesInitializedListener(list);
    }

    /// <summary>
    /// Assumes a listener list exists. Check hasAnyAllServicesInitializedListener first when that
    /// is not certain.
    /// </summary>
    public void RemoveAnyAllServicesInitializedListener(IAnyAllServicesInitializedListener value, bool removeComponentWhenEmpty = true) {
        var list = anyAllServicesInitializedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyAllServicesInitializedListener();
        } else {
            ReplaceAnyAllServicesInitializedListener(list);
        }
    }

    public AnyAppInitializedListenerComponent anyAppInitializedListener { get { return (AnyAppInitializedListenerComponent)GetComponent(AppComponentsLookup.AnyAppInitializedListener); } }
    public bool hasAnyAppInitializedListener { get { return HasComponent(AppComponentsLookup.AnyAppInitializedListener); } }

    /// <summary>
    /// Add and Replace differ only in the final call: AddComponent for an entity without the
    /// component, ReplaceComponent for any entity.
    /// </summary>
    public void AddAnyAppInitializedListener(System.Collections.Generic.List<IAnyAppInitializedListener> newValue) {
        var index = AppComponentsLookup.AnyAppInitializedListener;
        var component = (AnyAppInitializedListenerComponent)CreateComponent(index, typeof(AnyAppInitializedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyAppInitializedListener(System.Collections.Generic.List<IAnyAppInitializedListener> newValue) {
        var index = AppComponentsLookup.AnyAppInitializedListener;
        var component = (AnyAppInitializedListenerComponent)CreateComponent(index, typeof(AnyAppInitializedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyAppInitializedListener() {
        RemoveComponent(AppComponentsLookup.AnyAppInitializedListener);
    }

    /// <summary>
    /// Each call announces the whole list again through Replace. With three listeners registered
    /// one by one, the third call replaces a component that then holds [A, B, C].
    /// </summary>
    public void AddAnyAppInitializedListener(IAnyAppInitializedListener value) {
        var list = hasAnyAppInitializedListener
            ? anyAppInitializedListener.value
            : new System.Collections.Generic.List<IAnyAppInitializedListener>();
        list.Add(value);
        ReplaceAnyAppInitializedListener(list);
    }

    public void RemoveAnyAppInitializedListener(IAnyAppInitializedListener value, bool removeComponentWhenEmpty = true) {
        var list = anyAppInitializedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyAppInitializedListener();
        } else {
            ReplaceAnyAppInitializedListener(list);
        }
    }

    /// <summary>
    /// Listener list under the AnyAppPausedListener index. AppController.Pause and Resume set the
    /// app context's AppPaused flag, and the isAppPaused setter below announces only real changes.
    /// </summary>
    public AnyAppPausedListenerComponent anyAppPausedListener { get { return (AnyAppPausedListenerComponent)GetComponent(AppComponentsLookup.AnyAppPausedListener); } }
    public bool hasAnyAppPausedListener { get { return HasComponent(AppComponentsLookup.AnyAppPausedListener); } }

    public void AddAnyAppPausedListener(System.Collections.Generic.List<IAnyAppPausedListener> newValue) {
        var index = AppComponentsLookup.AnyAppPausedListener;
        var component = (AnyAppPausedListenerComponent)CreateComponent(index, typeof(AnyAppPausedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Every add or remove of a single listener here ends in this call, so each such call announces
    /// one replacement.
    /// </summary>
    public void ReplaceAnyAppPausedListener(System.Collections.Generic.List<IAnyAppPausedListener> newValue) {
        var index = AppComponentsLookup.AnyAppPausedListener;
        var component = (AnyAppPausedListenerComponent)CreateComponent(index, typeof(AnyAppPausedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyAppPausedListener() {
        RemoveComponent(AppComponentsLookup.AnyAppPausedListener);
    }

    public void AddAnyAppPausedListener(IAnyAppPausedListener value) {
        var list = hasAnyAppPausedListener
            ? anyAppPausedListener.value
            : new System.Collections.Generic.List<IAnyAppPausedListener>();
        list.Add(value);
        ReplaceAnyAppPausedListener(list);
    }

    /// <summary>
    /// Passing false for removeComponentWhenEmpty leaves an emptied list in place.
    /// hasAnyAppPausedListener then still reads true with no listeners in the list.
    /// </summary>
    public void RemoveAnyAppPausedListener(IAnyAppPausedListener value, bool removeComponentWhenEmpty = true) {
        var list = anyAppPausedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyAppPausedListener();
        } else {
            ReplaceAnyAppPausedListener(list);
        }
    }

    public AnyAppPausedRemovedListenerComponent anyAppPausedRemovedListener { get { return (AnyAppPausedRemovedListenerComponent)GetComponent(AppComponentsLookup.AnyAppPausedRemovedListener); } }
    public bool hasAnyAppPausedRemovedListener { get { return HasComponent(AppComponentsLookup.AnyAppPausedRemovedListener); } }

    /// <summary>
    /// Starting list for this index. The list passed in is stored by reference, not copied, so the
    /// caller's later changes to it show up here.
    /// </summary>
    public void AddAnyAppPausedRemovedListener(System.Collections.Generic.List<IAnyAppPausedRemovedListener> newValue) {
        var index = AppComponentsLookup.AnyAppPausedRemovedListener;
        var component = (AnyAppPausedRemovedListenerComponent)CreateComponent(index, typeof(AnyAppPausedRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyAppPausedRemovedListener(System.Collections.Generic.List<IAnyAppPausedRemovedListener> newValue) {
        var index = AppComponentsLookup.AnyAppPausedRemovedListener;
        var component = (AnyAppPausedRemovedListenerComponent)CreateComponent(index, typeof(AnyAppPausedRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyAppPausedRemovedListener() {
        RemoveComponent(AppComponentsLookup.AnyAppPausedRemovedListener);
    }

    /// <summary>
    /// Same read-extend-replace steps as the other lists. Nothing here checks the listener for
    /// null, so a null entry is stored like any other.
    /// </summary>
    public void AddAnyAppPausedRemovedListener(IAnyAppPausedRemovedListener value) {
        var list = hasAnyAppPausedRemovedListener
            ? anyAppPausedRemovedListener.value
            : new System.Collections.Generic.List<IAnyAppPausedRemovedListener>();
        list.Add(value);
        ReplaceAnyAppPausedRemovedListener(list);
    }

    /// <summary>
    /// With [A] registered, removing A empties the list and, by default, removes the component, so
    /// hasAnyAppPausedRemovedListener reads false afterwards.
    /// </summary>
    public void RemoveAnyAppPausedRemovedListener(IAnyAppPausedRemovedListener value, bool removeComponentWhenEmpty = true) {
        var list = anyAppPausedRemovedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyAppPausedRemovedListener();
        } else {
            ReplaceAnyAppPausedRemovedListener(list);
        }
    }

    /// <summary>
    /// Listener list under the AnyAsyncLoadingListener index. Like every listener component here,
    /// its field is a lowercase value, unlike the Value field of most data components.
    /// </summary>
    public AnyAsyncLoadingListenerComponent anyAsyncLoadingListener { get { return (AnyAsyncLoadingListenerComponent)GetComponent(AppComponentsLookup.AnyAsyncLoadingListener); } }
    public bool hasAnyAsyncLoadingListener { get { return HasComponent(AppComponentsLookup.AnyAsyncLoadingListener); } }

    public void AddAnyAsyncLoadingListener(System.Collections.Generic.List<IAnyAsyncLoadingListener> newValue) {
        var index = AppComponentsLookup.AnyAsyncLoadingListener;
        var component = (AnyAsyncLoadingListenerComponent)CreateComponent(index, typeof(AnyAsyncLoadingListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyAsyncLoadingListener(System.Collections.Generic.List<IAnyAsyncLoadingListener> newValue) {
        var index = AppComponentsLookup.AnyAsyncLoadingListener;
        var component = (AnyAsyncLoadingListenerComponent)CreateComponent(index, typeof(AnyAsyncLoadingListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyAsyncLoadingListener() {
        RemoveComponent(AppComponentsLookup.AnyAsyncLoadingListener);
    }

    /// <summary>
    /// An entity with no list gets a new list of one entry. Replace then adds the component,
    /// because ReplaceComponent also adds when none exists.
    /// </summary>
    public void AddAnyAsyncLoadingListener(IAnyAsyncLoadingListener value) {
        var list = hasAnyAsyncLoadingListener
            ? anyAsyncLoadingListener.value
            : new System.Collections.Generic.List<IAnyAsyncLoadingListener>();
        list.Add(value);
        ReplaceAnyAsyncLoadingListener(list);
    }

    public void RemoveAnyAsyncLoadingListener(IAnyAsyncLoadingListener value, bool removeComponentWhenEmpty = true) {
        var list = anyAsyncLoadingListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyAsyncLoadingListener();
        } else {
            ReplaceAnyAsyncLoadingListener(list);
        }
    }

    public AnyAsyncLoadingRemovedListenerComponent anyAsyncLoadingRemovedListener { get { return (AnyAsyncLoadingRemovedListenerComponent)GetComponent(AppComponentsLookup.AnyAsyncLoadingRemovedListener); } }
    public bool hasAnyAsyncLoadingRemovedListener { get { return HasComponent(AppComponentsLookup.AnyAsyncLoadingRemovedListener); } }

    /// <summary>
    /// For the first list on an entity; later changes go through the Replace overload.
    /// </summary>
    public void AddAnyAsyncLoadingRemovedListener(System.Collections.Generic.List<IAnyAsyncLoadingRemovedListener> newValue) {
        var index = AppComponentsLookup.AnyAsyncLoadingRemovedListener;
        var component = (AnyAsyncLoadingRemovedListenerComponent)CreateComponent(index, typeof(AnyAsyncLoadingRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyAsyncLoadingRemovedListener(System.Collections.Generic.List<IAnyAsyncLoadingRemovedListener> newValue) {
        var index = AppComponentsLookup.AnyAsyncLoadingRemovedListener;
        var component = (AnyAsyncLoadingRemovedListenerComponent)CreateComponent(index, typeof(AnyAsyncLoadingRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyAsyncLoadingRemovedListener() {
        RemoveComponent(AppComponentsLookup.AnyAsyncLoadingRemovedListener);
    }

    public void AddAnyAsyncLoadingRemovedListener(IAnyAsyncLoadingRemovedListener value) {
        var list = hasAnyAsyncLoadingRemovedListener
            ? anyAsyncLoadingRemovedListener.value
            : new System.Collections.Generic.List<IAnyAsyncLoadingRemovedListener>();
        list.Add(value);
        ReplaceAnyAsyncLoadingRemovedListener(list);
    }

    /// <summary>
    /// Removal uses List&lt;T&gt;.Remove, which compares with Equals, so a listener type that
    /// overrides Equals can take out a different but equal entry.
    /// </summary>
    public void RemoveAnyAsyncLoadingRemovedListener(IAnyAsyncLoadingRemovedListener value, bool removeComponentWhenEmpty = true) {
        var list = anyAsyncLoadingRemovedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyAsyncLoadingRemovedListener();
        } else {
            ReplaceAnyAsyncLoadingRemovedListener(list);
        }
    }

    public AnyContinueWithGdprConsentListenerComponent anyContinueWithGdprConsentListener { get { return (AnyContinueWithGdprConsentListenerComponent)GetComponent(AppComponentsLookup.AnyContinueWithGdprConsentListener); } }
    public bool hasAnyContinueWithGdprConsentListener { get { return HasComponent(AppComponentsLookup.AnyContinueWithGdprConsentListener); } }

    public void AddAnyContinueWithGdprConsentListener(System.Collections.Generic.List<IAnyContinueWithGdprConsentListener> newValue) {
        var index = AppComponentsLookup.AnyContinueWithGdprConsentListener;
        var component = (AnyContinueWithGdprConsentListenerComponent)CreateComponent(index, typeof(AnyContinueWithGdprConsentListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing this listener list does not touch the ContinueWithGdprConsent component's bool
    /// further down; the two sit under separate indices.
    /// </summary>
    public void ReplaceAnyContinueWithGdprConsentListener(System.Collections.Generic.List<IAnyContinueWithGdprConsentListener> newValue) {
        var index = AppComponentsLookup.AnyContinueWithGdprConsentListener;
        var component = (AnyContinueWithGdprConsentListenerComponent)CreateComponent(index, typeof(AnyContinueWithGdprConsentListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyContinueWithGdprConsentListener() {
        RemoveComponent(AppComponentsLookup.AnyContinueWithGdprConsentListener);
    }

    /// <summary>
    /// Listeners are appended, so the list keeps them in the order they were registered.
    /// </summary>
    public void AddAnyContinueWithGdprConsentListener(IAnyContinueWithGdprConsentListener value) {
        var list = hasAnyContinueWithGdprConsentListener
            ? anyContinueWithGdprConsentListener.value
            : new System.Collections.Generic.List<IAnyContinueWithGdprConsentListener>();
        list.Add(value);
        ReplaceAnyContinueWithGdprConsentListener(list);
    }

    public void RemoveAnyContinueWithGdprConsentListener(IAnyContinueWithGdprConsentListener value, bool removeComponentWhenEmpty = true) {
        var list = anyContinueWithGdprConsentListener.value;
        list.Remove(value);
        // The empty check runs after the removal, so removing the last listener is what drops the
        // component.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyContinueWithGdprConsentListener();
        } else {
            ReplaceAnyContinueWithGdprConsentListener(list);
        }
    }

    /// <summary>
    /// Listener list under the GameInitialized listener index. It can exist while the
    /// isGameInitialized flag is false, because the two are separate components.
    /// </summary>
    public AnyGameInitializedListenerComponent anyGameInitializedListener { get { return (AnyGameInitializedListenerComponent)GetComponent(AppComponentsLookup.AnyGameInitializedListener); } }
    public bool hasAnyGameInitializedListener { get { return HasComponent(AppComponentsLookup.AnyGameInitializedListener); } }

    public void AddAnyGameInitializedListener(System.Collections.Generic.List<IAnyGameInitializedListener> newValue) {
        var index = AppComponentsLookup.AnyGameInitializedListener;
        var component = (AnyGameInitializedListenerComponent)CreateComponent(index, typeof(AnyGameInitializedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyGameInitializedListener(System.Collections.Generic.List<IAnyGameInitializedListener> newValue) {
        var index = AppComponentsLookup.AnyGameInitializedListener;
        var component = (AnyGameInitializedListenerComponent)CreateComponent(index, typeof(AnyGameInitializedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyGameInitializedListener() {
        RemoveComponent(AppComponentsLookup.AnyGameInitializedListener);
    }

    public void AddAnyGameInitializedListener(IAnyGameInitializedListener value) {
        var list = hasAnyGameInitializedListener
            ? anyGameInitializedListener.value
            : new System.Collections.Generic.List<IAnyGameInitializedListener>();
        list.Add(value);
        ReplaceAnyGameInitializedListener(list);
    }

    /// <summary>
    /// Remove returns without error when the listener is absent; the component is then replaced
    /// with the unchanged list.
    /// </summary>
    public void RemoveAnyGameInitializedListener(IAnyGameInitializedListener value, bool removeComponentWhenEmpty = true) {
        var list = anyGameInitializedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyGameInitializedListener();
        } else {
            ReplaceAnyGameInitializedListener(list);
        }
    }

    /// <summary>
    /// Listener list under the AnyLocalizationListener index. Its field is a lowercase value, like
    /// the Localization component's own field.
    /// </summary>
    public AnyLocalizationListenerComponent anyLocalizationListener { get { return (AnyLocalizationListenerComponent)GetComponent(AppComponentsLookup.AnyLocalizationListener); } }
    public bool hasAnyLocalizationListener { get { return HasComponent(AppComponentsLookup.AnyLocalizationListener); } }

    public void AddAnyLocalizationListener(System.Collections.Generic.List<IAnyLocalizationListener> newValue) {
        var index = AppComponentsLookup.AnyLocalizationListener;
        var component = (AnyLocalizationListenerComponent)CreateComponent(index, typeof(AnyLocalizationListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyLocalizationListener(System.Collections.Generic.List<IAnyLocalizationListener> newValue) {
        var index = AppComponentsLookup.AnyLocalizationListener;
        var component = (AnyLocalizationListenerComponent)CreateComponent(index, typeof(AnyLocalizationListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyLocalizationListener() {
        RemoveComponent(AppComponentsLookup.AnyLocalizationListener);
    }

    /// <summary>
    /// Adding to an existing list changes the component's list object without copying it, so
    /// anything holding that list reference sees the entry before Replace announces it.
    /// </summary>
    public void AddAnyLocalizationListener(IAnyLocalizationListener value) {
        var list = hasAnyLocalizationListener
            ? anyLocalizationListener.value
            : new System.Collections.Generic.List<IAnyLocalizationListener>();
        list.Add(value);
        ReplaceAnyLocalizationListener(list);
    }

    public void RemoveAnyLocalizationListener(IAnyLocalizationListener value, bool removeComponentWhenEmpty = true) {
        var list = anyLocalizationListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyLocalizationListener();
        } else {
            ReplaceAnyLocalizationListener(list);
        }
    }

    /// <summary>
    /// Listeners for Progress, which declares an added event. Its float is set by AddProgress and
    /// ReplaceProgress further down.
    /// </summary>
    public AnyProgressListenerComponent anyProgressListener { get { return (AnyProgressListenerComponent)GetComponent(AppComponentsLookup.AnyProgressListener); } }
    public bool hasAnyProgressListener { get { return HasComponent(AppComponentsLookup.AnyProgressListener); } }

    /// <summary>
    /// First progress listener list for this entity; ReplaceAnyProgressListener takes over once the
    /// component exists.
    /// </summary>
    public void AddAnyProgressListener(System.Collections.Generic.List<IAnyProgressListener> newValue) {
        var index = AppComponentsLookup.AnyProgressListener;
        var component = (AnyProgressListenerComponent)CreateComponent(index, typeof(AnyProgressListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyProgressListener(System.Collections.Generic.List<IAnyProgressListener> newValue) {
        var index = AppComponentsLookup.AnyProgressListener;
        var component = (AnyProgressListenerComponent)CreateComponent(index, typeof(AnyProgressListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyProgressListener() {
        RemoveComponent(AppComponentsLookup.AnyProgressListener);
    }

    public void AddAnyProgressListener(IAnyProgressListener value) {
        var list = hasAnyProgressListener
            ? anyProgressListener.value
            : new System.Collections.Generic.List<IAnyProgressListener>();
        list.Add(value);
        ReplaceAnyProgressListener(list);
    }

    /// <summary>
    /// With removeComponentWhenEmpty left true, removing A from [A] leaves no entries and the
    /// component is removed. With it false, the component stays with an empty list, and the next
    /// add reuses that list.
    /// </summary>
    public void RemoveAnyProgressListener(IAnyProgressListener value, bool removeComponentWhenEmpty = true) {
        var list = anyProgressListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyProgressListener();
        } else {
            ReplaceAnyProgressListener(list);
        }
    }

    /// <summary>
    /// Listeners told when RewardedVideoAvailable is added. Listeners for its removal use the next
    /// list, since the component declares both events.
    /// </summary>
    public AnyRewardedVideoAvailableListenerComponent anyRewardedVideoAvailableListener { get { return (AnyRewardedVideoAvailableListenerComponent)GetComponent(AppComponentsLookup.AnyRewardedVideoAvailableListener); } }
    public bool hasAnyRewardedVideoAvailableListener { get { return HasComponent(AppComponentsLookup.AnyRewardedVideoAvailableListener); } }

    public void AddAnyRewardedVideoAvailableListener(System.Collections.Generic.List<IAnyRewardedVideoAvailableListener> newValue) {
        var index = AppComponentsLookup.AnyRewardedVideoAvailableListener;
        var component = (AnyRewardedVideoAvailableListenerComponent)CreateComponent(index, typeof(AnyRewardedVideoAvailableListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyRewardedVideoAvailableListener(System.Collections.Generic.List<IAnyRewardedVideoAvailableListener> newValue) {
        var index = AppComponentsLookup.AnyRewardedVideoAvailableListener;
        var component = (AnyRewardedVideoAvailableListenerComponent)CreateComponent(index, typeof(AnyRewardedVideoAvailableListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyRewardedVideoAvailableListener() {
        RemoveComponent(AppComponentsLookup.AnyRewardedVideoAvailableListener);
    }

    public void AddAnyRewardedVideoAvailableListener(IAnyRewardedVideoAvailableListener value) {
        var list = hasAnyRewardedVideoAvailableListener
            ? anyRewardedVideoAvailableListener.value
            : new System.Collections.Generic.List<IAnyRewardedVideoAvailableListener>();
        list.Add(value);
        ReplaceAnyRewardedVideoAvailableListener(list);
    }

    public void RemoveAnyRewardedVideoAvailableListener(IAnyRewardedVideoAvailableListener value, bool removeComponentWhenEmpty = true) {
        var list = anyRewardedVideoAvailableListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyRewardedVideoAvailableListener();
        } else {
            ReplaceAnyRewardedVideoAvailableListener(list);
        }
    }

    /// <summary>
    /// Listeners told when rewarded video stops being available, that is when the
    /// RewardedVideoAvailable flag is removed.
    /// </summary>
    public AnyRewardedVideoAvailableRemovedListenerComponent anyRewardedVideoAvailableRemovedListener { get { return (AnyRewardedVideoAvailableRemovedListenerComponent)GetComponent(AppComponentsLookup.AnyRewardedVideoAvailableRemovedListener); } }
    public bool hasAnyRewardedVideoAvailableRemovedListener { get { return HasComponent(AppComponentsLookup.AnyRewardedVideoAvailableRemovedListener); } }

    public void AddAnyRewardedVideoAvailableRemovedListener(System.Collections.Generic.List<IAnyRewardedVideoAvailableRemovedListener> newValue) {
        var index = AppComponentsLookup.AnyRewardedVideoAvailableRemovedListener;
        var component = (AnyRewardedVideoAvailableRemovedListenerComponent)CreateComponent(index, typeof(AnyRewardedVideoAvailableRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyRewardedVideoAvailableRemovedListener(System.Collections.Generic.List<IAnyRewardedVideoAvailableRemovedListener> newValue) {
        var index = AppComponentsLookup.AnyRewardedVideoAvailableRemovedListener;
        var component = (AnyRewardedVideoAvailableRemovedListenerComponent)CreateComponent(index, typeof(AnyRewardedVideoAvailableRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyRewardedVideoAvailableRemovedListener() {
        RemoveComponent(AppComponentsLookup.AnyRewardedVideoAvailableRemovedListener);
    }

    public void AddAnyRewardedVideoAvailableRemovedListener(IAnyRewardedVideoAvailableRemovedListener value) {
        var list = hasAnyRewardedVideoAvailableRemovedListener
            ? anyRewardedVideoAvailableRemovedListener.value
            : new System.Collections.Generic.List<IAnyRewardedVideoAvailableRemovedListener>();
        list.Add(value);
        ReplaceAnyRewardedVideoAvailableRemovedListener(list);
    }

    /// <summary>
    /// Calling this for a listener that was never registered still replaces the component with an
    /// unchanged list.
    /// </summary>
    public void RemoveAnyRewardedVideoAvailableRemovedListener(IAnyRewardedVideoAvailableRemovedListener value, bool removeComponentWhenEmpty = true) {
        var list = anyRewardedVideoAvailableRemovedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyRewardedVideoAvailableRemovedListener();
        } else {
            ReplaceAnyRewardedVideoAvailableRemovedListener(list);
        }
    }

    /// <summary>
    /// Listeners for SafeArea, which declares only an added event. After the first add, the margins
    /// change through ReplaceSafeArea.
    /// </summary>
    public AnySafeAreaListenerComponent anySafeAreaListener { get { return (AnySafeAreaListenerComponent)GetComponent(AppComponentsLookup.AnySafeAreaListener); } }
    public bool hasAnySafeAreaListener { get { return HasComponent(AppComponentsLookup.AnySafeAreaListener); } }

    public void AddAnySafeAreaListener(System.Collections.Generic.List<IAnySafeAreaListener> newValue) {
        var index = AppComponentsLookup.AnySafeAreaListener;
        var component = (AnySafeAreaListenerComponent)CreateComponent(index, typeof(AnySafeAreaListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnySafeAreaListener(System.Collections.Generic.List<IAnySafeAreaListener> newValue) {
        var index = AppComponentsLookup.AnySafeAreaListener;
        var component = (AnySafeAreaListenerComponent)CreateComponent(index, typeof(AnySafeAreaListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnySafeAreaListener() {
        RemoveComponent(AppComponentsLookup.AnySafeAreaListener);
    }

    /// <summary>
    /// A listener appended here stays until it is removed through the overload below or the
    /// component is removed as a whole.
    /// </summary>
    public void AddAnySafeAreaListener(IAnySafeAreaListener value) {
        var list = hasAnySafeAreaListener
            ? anySafeAreaListener.value
            : new System.Collections.Generic.List<IAnySafeAreaListener>();
        list.Add(value);
        ReplaceAnySafeAreaListener(list);
    }

    public void RemoveAnySafeAreaListener(IAnySafeAreaListener value, bool removeComponentWhenEmpty = true) {
        var list = anySafeAreaListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnySafeAreaListener();
        } else {
            ReplaceAnySafeAreaListener(list);
        }
    }

    /// <summary>
    /// Listeners for vibration being turned on. The isVibrationEnabled setter below adds the flag
    /// only when it was off.
    /// </summary>
    public AnyVibrationEnabledListenerComponent anyVibrationEnabledListener { get { return (AnyVibrationEnabledListenerComponent)GetComponent(AppComponentsLookup.AnyVibrationEnabledListener); } }
    public bool hasAnyVibrationEnabledListener { get { return HasComponent(AppComponentsLookup.AnyVibrationEnabledListener); } }

    public void AddAnyVibrationEnabledListener(System.Collections.Generic.List<IAnyVibrationEnabledListener> newValue) {
        var index = AppComponentsLookup.AnyVibrationEnabledListener;
        var component = (AnyVibrationEnabledListenerComponent)CreateComponent(index, typeof(AnyVibrationEnabledListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyVibrationEnabledListener(System.Collections.Generic.List<IAnyVibrationEnabledListener> newValue) {
        var index = AppComponentsLookup.AnyVibrationEnabledListener;
        var component = (AnyVibrationEnabledListenerComponent)CreateComponent(index, typeof(AnyVibrationEnabledListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyVibrationEnabledListener() {
        RemoveComponent(AppComponentsLookup.AnyVibrationEnabledListener);
    }

    public void AddAnyVibrationEnabledListener(IAnyVibrationEnabledListener value) {
        var list = hasAnyVibrationEnabledListener
            ? anyVibrationEnabledListener.value
            : new System.Collections.Generic.List<IAnyVibrationEnabledListener>();
        list.Add(value);
        ReplaceAnyVibrationEnabledListener(list);
    }

    public void RemoveAnyVibrationEnabledListener(IAnyVibrationEnabledListener value, bool removeComponentWhenEmpty = true) {
        var list = anyVibrationEnabledListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyVibrationEnabledListener();
        } else {
            ReplaceAnyVibrationEnabledListener(list);
        }
    }

    /// <summary>
    /// Listeners for vibration being turned off, fed by the RemoveComponent call in the
    /// isVibrationEnabled setter.
    /// </summary>
    public AnyVibrationEnabledRemovedListenerComponent anyVibrationEnabledRemovedListener { get { return (AnyVibrationEnabledRemovedListenerComponent)GetComponent(AppComponentsLookup.AnyVibrationEnabledRemovedListener); } }
    public bool hasAnyVibrationEnabledRemovedListener { get { return HasComponent(AppComponentsLookup.AnyVibrationEnabledRemovedListener); } }

    public void AddAnyVibrationEnabledRemovedListener(System.Collections.Generic.List<IAnyVibrationEnabledRemovedListener> newValue) {
        var index = AppComponentsLookup.AnyVibrationEnabledRemovedListener;
        var component = (AnyVibrationEnabledRemovedListenerComponent)CreateComponent(index, typeof(AnyVibrationEnabledRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyVibrationEnabledRemovedListener(System.Collections.Generic.List<IAnyVibrationEnabledRemovedListener> newValue) {
        var index = AppComponentsLookup.AnyVibrationEnabledRemovedListener;
        var component = (AnyVibrationEnabledRemovedListenerComponent)CreateComponent(index, typeof(AnyVibrationEnabledRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyVibrationEnabledRemovedListener() {
        RemoveComponent(AppComponentsLookup.AnyVibrationEnabledRemovedListener);
    }

    public void AddAnyVibrationEnabledRemovedListener(IAnyVibrationEnabledRemovedListener value) {
        var list = hasAnyVibrationEnabledRemovedListener
            ? anyVibrationEnabledRemovedListener.value
            : new System.Collections.Generic.List<IAnyVibrationEnabledRemovedListener>();
        list.Add(value);
        ReplaceAnyVibrationEnabledRemovedListener(list);
    }

    /// <summary>
    /// Same rule as every list here: the component must exist before a listener can be removed from
    /// it.
    /// </summary>
    public void RemoveAnyVibrationEnabledRemovedListener(IAnyVibrationEnabledRemovedListener value, bool removeComponentWhenEmpty = true) {
        var list = anyVibrationEnabledRemovedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyVibrationEnabledRemovedListener();
        } else {
            ReplaceAnyVibrationEnabledRemovedListener(list);
        }
    }

    /// <summary>
    /// Unlike the Any lists, this one belongs to the entity it watches. Destroyed declares a Self
    /// event, so only listeners on this entity hear that it was flagged Destroyed.
    /// </summary>
    public AppDestroyedListenerComponent appDestroyedListener { get { return (AppDestroyedListenerComponent)GetComponent(AppComponentsLookup.AppDestroyedListener); } }
    public bool hasAppDestroyedListener { get { return HasComponent(AppComponentsLookup.AppDestroyedListener); } }

    /// <summary>
    /// Starts this entity's Destroyed listener list. Because the event targets Self, an entity
    /// without a list has no listener to tell when it is flagged.
    /// </summary>
    public void AddAppDestroyedListener(System.Collections.Generic.List<IAppDestroyedListener> newValue) {
        var index = AppComponentsLookup.AppDestroyedListener;
        var component = (AppDestroyedListenerComponent)CreateComponent(index, typeof(AppDestroyedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces this entity's own Destroyed listeners; other entities' lists are not affected.
    /// </summary>
    public void ReplaceAppDestroyedListener(System.Collections.Generic.List<IAppDestroyedListener> newValue) {
        var index = AppComponentsLookup.AppDestroyedListener;
        var component = (AppDestroyedListenerComponent)CreateComponent(index, typeof(AppDestroyedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAppDestroyedListener() {
        RemoveComponent(AppComponentsLookup.AppDestroyedListener);
    }

    /// <summary>
    /// Each entity keeps its own list, so registering here affects no other entity's Destroyed
    /// listeners.
    /// </summary>
    public void AddAppDestroyedListener(IAppDestroyedListener value) {
        var list = hasAppDestroyedListener
            ? appDestroyedListener.value
            : new System.Collections.Generic.List<IAppDestroyedListener>();
        list.Add(value);
        ReplaceAppDestroyedListener(list);
    }

    /// <summary>
    /// Reads this entity's list without a check, so register on the entity before removing from it.
    /// </summary>
    public void RemoveAppDestroyedListener(IAppDestroyedListener value, bool removeComponentWhenEmpty = true) {
        var list = appDestroyedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAppDestroyedListener();
        } else {
            ReplaceAppDestroyedListener(list);
        }
    }

    static readonly AppInitializedComponent appInitializedComponent = new AppInitializedComponent();

    /// <summary>
    /// AppInitialized flag. Its component has no fields, so the static instance stands in whenever
    /// the pool is empty.
    /// </summary>
    public bool isAppInitialized {
        get { return HasComponent(AppComponentsLookup.AppInitialized); }
        set {
            if (value != isAppInitialized) {
                var index = AppComponentsLookup.AppInitialized;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : appInitializedComponent;

                    // Adding AppInitialized notifies the context's groups like any other
                    // component; the flag carries nothing beyond its presence.
                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly AppPausedComponent appPausedComponent = new AppPausedComponent();

    /// <summary>
    /// AdsAppPauseSystem collects the entity holding AppPaused when it is added and when it is
    /// removed, then passes the context's current flag to the ad provider. A pause and a resume
    /// that both happen before the system runs therefore lead to one call carrying false.
    /// </summary>
    public bool isAppPaused {
        get { return HasComponent(AppComponentsLookup.AppPaused); }
        set {
            // Writing true when the flag is already set adds nothing, so the collector sees one
            // change rather than two.
            if (value != isAppPaused) {
                var index = AppComponentsLookup.AppPaused;
                if (value) {
                    // A pooled AppPaused instance may be reused; it has no fields, so reuse cannot
                    // bring old data along.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : appPausedComponent;

                    // This add, and the removal below, are the two changes AdsAppPauseSystem's
                    // AddedOrRemoved collector watches.
                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly AppRatedComponent appRatedComponent = new AppRatedComponent();

    /// <summary>
    /// AppRated flag. Like the other flags, it is stored as the presence of a component, not as a
    /// bool field.
    /// </summary>
    public bool isAppRated {
        get { return HasComponent(AppComponentsLookup.AppRated); }
        set {
            if (value != isAppRated) {
                var index = AppComponentsLookup.AppRated;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : appRatedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Holds an Entitas.Systems. As a data component, it comes from CreateComponent rather than
    /// from a static instance like the flags.
    /// </summary>
    public AppSystemsAfterEventsBarrierComponent appSystemsAfterEventsBarrier { get { return (AppSystemsAfterEventsBarrierComponent)GetComponent(AppComponentsLookup.AppSystemsAfterEventsBarrier); } }
    public bool hasAppSystemsAfterEventsBarrier { get { return HasComponent(AppComponentsLookup.AppSystemsAfterEventsBarrier); } }

    public void AddAppSystemsAfterEventsBarrier(Entitas.Systems newValue) {
        var index = AppComponentsLookup.AppSystemsAfterEventsBarrier;
        var component = (AppSystemsAfterEventsBarrierComponent)CreateComponent(index, typeof(AppSystemsAfterEventsBarrierComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace puts a different Systems object on the same entity without removing the old
    /// component first.
    /// </summary>
    public void ReplaceAppSystemsAfterEventsBarrier(Entitas.Systems newValue) {
        var index = AppComponentsLookup.AppSystemsAfterEventsBarrier;
        var component = (AppSystemsAfterEventsBarrierComponent)CreateComponent(index, typeof(AppSystemsAfterEventsBarrierComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAppSystemsAfterEventsBarrier() {
        RemoveComponent(AppComponentsLookup.AppSystemsAfterEventsBarrier);
    }

    /// <summary>
    /// A second Systems holder under its own index, so both holders can sit on one entity at once.
    /// </summary>
    public AppSystemsViewBarrierComponent appSystemsViewBarrier { get { return (AppSystemsViewBarrierComponent)GetComponent(AppComponentsLookup.AppSystemsViewBarrier); } }
    public bool hasAppSystemsViewBarrier { get { return HasComponent(AppComponentsLookup.AppSystemsViewBarrier); } }

    public void AddAppSystemsViewBarrier(Entitas.Systems newValue) {
        var index = AppComponentsLookup.AppSystemsViewBarrier;
        var component = (AppSystemsViewBarrierComponent)CreateComponent(index, typeof(AppSystemsViewBarrierComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAppSystemsViewBarrier(Entitas.Systems newValue) {
        var index = AppComponentsLookup.AppSystemsViewBarrier;
        var component = (AppSystemsViewBarrierComponent)CreateComponent(index, typeof(AppSystemsViewBarrierComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAppSystemsViewBarrier() {
        RemoveComponent(AppComponentsLookup.AppSystemsViewBarrier);
    }

    static readonly AsyncLoadingComponent asyncLoadingComponent = new AsyncLoadingComponent();

    /// <summary>
    /// AsyncLoading flag, separate from the AsyncOperation component that follows; either can be
    /// present without the other.
    /// </summary>
    public bool isAsyncLoading {
        get { return HasComponent(AppComponentsLookup.AsyncLoading); }
        set {
            if (value != isAsyncLoading) {
                var index = AppComponentsLookup.AsyncLoading;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : asyncLoadingComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Not Unique, so several app entities can each hold their own AsyncOperation.
    /// </summary>
    public AsyncOperationComponent asyncOperation { get { return (AsyncOperationComponent)GetComponent(AppComponentsLookup.AsyncOperation); } }
    public bool hasAsyncOperation { get { return HasComponent(AppComponentsLookup.AsyncOperation); } }

    /// <summary>
    /// The operation is stored by reference. The component has only this one field and keeps no
    /// progress of its own.
    /// </summary>
    public void AddAsyncOperation(UnityEngine.AsyncOperation newValue) {
        var index = AppComponentsLookup.AsyncOperation;
        var component = (AsyncOperationComponent)CreateComponent(index, typeof(AsyncOperationComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAsyncOperation(UnityEngine.AsyncOperation newValue) {
        var index = AppComponentsLookup.AsyncOperation;
        var component = (AsyncOperationComponent)CreateComponent(index, typeof(AsyncOperationComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAsyncOperation() {
        RemoveComponent(AppComponentsLookup.AsyncOperation);
    }

    /// <summary>
    /// A bool carried as data. Presence and Value are separate facts, so a false Value still makes
    /// hasContinueWithGdprConsent true.
    /// </summary>
    public ContinueWithGdprConsentComponent continueWithGdprConsent { get { return (ContinueWithGdprConsentComponent)GetComponent(AppComponentsLookup.ContinueWithGdprConsent); } }
    public bool hasContinueWithGdprConsent { get { return HasComponent(AppComponentsLookup.ContinueWithGdprConsent); } }

    public void AddContinueWithGdprConsent(bool newValue) {
        var index = AppComponentsLookup.ContinueWithGdprConsent;
        var component = (ContinueWithGdprConsentComponent)CreateComponent(index, typeof(ContinueWithGdprConsentComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace stores the new bool even when it equals the old one, and still announces a change.
    /// </summary>
    public void ReplaceContinueWithGdprConsent(bool newValue) {
        var index = AppComponentsLookup.ContinueWithGdprConsent;
        var component = (ContinueWithGdprConsentComponent)CreateComponent(index, typeof(ContinueWithGdprConsentComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveContinueWithGdprConsent() {
        RemoveComponent(AppComponentsLookup.ContinueWithGdprConsent);
    }

    static readonly DestroyedComponent destroyedComponent = new DestroyedComponent();

    /// <summary>
    /// Flagging an entity Destroyed hands it to cleanup. The component's Cleanup mode destroys the
    /// entity, and AppController runs Cleanup right after each Execute, so a flagged entity is gone
    /// before the next frame's systems run.
    /// </summary>
    public bool isDestroyed {
        get { return HasComponent(AppComponentsLookup.Destroyed); }
        set {
            // Setting the flag twice before cleanup adds it once, so the Destroyed listeners on
            // this entity hear it only once.
            if (value != isDestroyed) {
                var index = AppComponentsLookup.Destroyed;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : destroyedComponent;

                    AddComponent(index, component);
                } else {
                    // Clearing Destroyed before cleanup runs takes the entity out of what cleanup
                    // destroys, so the entity survives.
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly GameInitializedComponent gameInitializedComponent = new GameInitializedComponent();

    /// <summary>
    /// GameInitialized flag, distinct from AppInitialized above; each has its own lookup index.
    /// </summary>
    public bool isGameInitialized {
        get { return HasComponent(AppComponentsLookup.GameInitialized); }
        set {
            if (value != isGameInitialized) {
                var index = AppComponentsLookup.GameInitialized;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : gameInitializedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Stores a GdprConsent value. This is separate from the isUserAffectedByGdpr flag, which
    /// AppController sets from the locale's country code.
    /// </summary>
    public GdprComponent gdpr { get { return (GdprComponent)GetComponent(AppComponentsLookup.Gdpr); } }
    public bool hasGdpr { get { return HasComponent(AppComponentsLookup.Gdpr); } }

    public void AddGdpr(GdprConsent newValue) {
        var index = AppComponentsLookup.Gdpr;
        var component = (GdprComponent)CreateComponent(index, typeof(GdprComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceGdpr(GdprConsent newValue) {
        var index = AppComponentsLookup.Gdpr;
        var component = (GdprComponent)CreateComponent(index, typeof(GdprComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveGdpr() {
        RemoveComponent(AppComponentsLookup.Gdpr);
    }

    /// <summary>
    /// Count of interstitials seen. No range is enforced here; whatever int a caller passes is
    /// stored.
    /// </summary>
    public InterstitialsSeenComponent interstitialsSeen { get { return (InterstitialsSeenComponent)GetComponent(AppComponentsLookup.InterstitialsSeen); } }
    public bool hasInterstitialsSeen { get { return HasComponent(AppComponentsLookup.InterstitialsSeen); } }

    public void AddInterstitialsSeen(int newValue) {
        var index = AppComponentsLookup.InterstitialsSeen;
        var component = (InterstitialsSeenComponent)CreateComponent(index, typeof(InterstitialsSeenComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// To raise the count, read interstitialsSeen.Value and replace with the sum: from 3,
    /// ReplaceInterstitialsSeen(4) stores a component holding 4.
    /// </summary>
    public void ReplaceInterstitialsSeen(int newValue) {
        var index = AppComponentsLookup.InterstitialsSeen;
        var component = (InterstitialsSeenComponent)CreateComponent(index, typeof(InterstitialsSeenComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveInterstitialsSeen() {
        RemoveComponent(AppComponentsLookup.InterstitialsSeen);
    }

    /// <summary>
    /// Language as a string, a separate component from Localization below.
    /// </summary>
    public LanguageComponent language { get { return (LanguageComponent)GetComponent(AppComponentsLookup.Language); } }
    public bool hasLanguage { get { return HasComponent(AppComponentsLookup.Language); } }

    public void AddLanguage(string newValue) {
        var index = AppComponentsLookup.Language;
        var component = (LanguageComponent)CreateComponent(index, typeof(LanguageComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceLanguage(string newValue) {
        var index = AppComponentsLookup.Language;
        var component = (LanguageComponent)CreateComponent(index, typeof(LanguageComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveLanguage() {
        RemoveComponent(AppComponentsLookup.Language);
    }

    /// <summary>
    /// Time of the last interstitial, stored as given. DateTime carries its own Kind, so whether
    /// the value is UTC or local depends on the caller.
    /// </summary>
    public LastInterstitialComponent lastInterstitial { get { return (LastInterstitialComponent)GetComponent(AppComponentsLookup.LastInterstitial); } }
    public bool hasLastInterstitial { get { return HasComponent(AppComponentsLookup.LastInterstitial); } }

    public void AddLastInterstitial(System.DateTime newValue) {
        var index = AppComponentsLookup.LastInterstitial;
        var component = (LastInterstitialComponent)CreateComponent(index, typeof(LastInterstitialComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceLastInterstitial(System.DateTime newValue) {
        var index = AppComponentsLookup.LastInterstitial;
        var component = (LastInterstitialComponent)CreateComponent(index, typeof(LastInterstitialComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveLastInterstitial() {
        RemoveComponent(AppComponentsLookup.LastInterstitial);
    }

    /// <summary>
    /// Holds a Localization object in the lowercase field value.
    /// </summary>
    public LocalizationComponent localization { get { return (LocalizationComponent)GetComponent(AppComponentsLookup.Localization); } }
    public bool hasLocalization { get { return HasComponent(AppComponentsLookup.Localization); } }

    public void AddLocalization(Localization newValue) {
        var index = AppComponentsLookup.Localization;
        var component = (LocalizationComponent)CreateComponent(index, typeof(LocalizationComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceLocalization(Localization newValue) {
        var index = AppComponentsLookup.Localization;
        var component = (LocalizationComponent)CreateComponent(index, typeof(LocalizationComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveLocalization() {
        RemoveComponent(AppComponentsLookup.Localization);
    }

    /// <summary>
    /// Unique component for the camera AppController receives; AppController hands the camera over
    /// through the context's SetMainCamera.
    /// </summary>
    public MainCameraComponent mainCamera { get { return (MainCameraComponent)GetComponent(AppComponentsLookup.MainCamera); } }
    public bool hasMainCamera { get { return HasComponent(AppComponentsLookup.MainCamera); } }

    public void AddMainCamera(UnityEngine.Camera newValue) {
        var index = AppComponentsLookup.MainCamera;
        var component = (MainCameraComponent)CreateComponent(index, typeof(MainCameraComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing points the component at another camera; the camera object itself is not changed.
    /// </summary>
    public void ReplaceMainCamera(UnityEngine.Camera newValue) {
        var index = AppComponentsLookup.MainCamera;
        var component = (MainCameraComponent)CreateComponent(index, typeof(MainCameraComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveMainCamera() {
        RemoveComponent(AppComponentsLookup.MainCamera);
    }

    /// <summary>
    /// Unique holder for the MainThreadDispatcher. Replacing it swaps the reference on the same
    /// entity.
    /// </summary>
    public MainThreadDispatcherComponent mainThreadDispatcher { get { return (MainThreadDispatcherComponent)GetComponent(AppComponentsLookup.MainThreadDispatcher); } }
    public bool hasMainThreadDispatcher { get { return HasComponent(AppComponentsLookup.MainThreadDispatcher); } }

    public void AddMainThreadDispatcher(MainThreadDispatcher newValue) {
        var index = AppComponentsLookup.MainThreadDispatcher;
        var component = (MainThreadDispatcherComponent)CreateComponent(index, typeof(MainThreadDispatcherComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceMainThreadDispatcher(MainThreadDispatcher newValue) {
        var index = AppComponentsLookup.MainThreadDispatcher;
        var component = (MainThreadDispatcherComponent)CreateComponent(index, typeof(MainThreadDispatcherComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveMainThreadDispatcher() {
        RemoveComponent(AppComponentsLookup.MainThreadDispatcher);
    }

    /// <summary>
    /// Marks one piece of start-up that is still running. The key object is a primary entity index,
    /// so two entities cannot share the same key value.
    /// </summary>
    public PendingInitializationComponent pendingInitialization { get { return (PendingInitializationComponent)GetComponent(AppComponentsLookup.PendingInitialization); } }
    public bool hasPendingInitialization { get { return HasComponent(AppComponentsLookup.PendingInitialization); } }

    /// <summary>
    /// Two services might each add one with their own object as key, giving the group a count of 2.
    /// AllServicesInitializedSystem waits until both components are removed or their entities
    /// destroyed, then sets AllServicesInitialized on the next execution that sees a count of 0.
    /// </summary>
    public void AddPendingInitialization(object newValue) {
        var index = AppComponentsLookup.PendingInitialization;
        var component = (PendingInitializationComponent)CreateComponent(index, typeof(PendingInitializationComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing the value re-keys this entity in the primary index. The new key must not already
    /// belong to another entity.
    /// </summary>
    public void ReplacePendingInitialization(object newValue) {
        var index = AppComponentsLookup.PendingInitialization;
        var component = (PendingInitializationComponent)CreateComponent(index, typeof(PendingInitializationComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing the component lowers the group count by one; at zero, start-up counts as complete.
    /// </summary>
    public void RemovePendingInitialization() {
        RemoveComponent(AppComponentsLookup.PendingInitialization);
    }

    static readonly PreloadingComponent preloadingComponent = new PreloadingComponent();

    /// <summary>
    /// Preloading flag, whose component is Unique and field-less, so one static instance serves
    /// whenever the pool is empty.
    /// </summary>
    public bool isPreloading {
        get { return HasComponent(AppComponentsLookup.Preloading); }
        set {
            if (value != isPreloading) {
                var index = AppComponentsLookup.Preloading;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : preloadingComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Float progress with an added event. No range is enforced, so any float, including a negative
    /// one, is stored as given.
    /// </summary>
    public ProgressComponent progress { get { return (ProgressComponent)GetComponent(AppComponentsLookup.Progress); } }
    public bool hasProgress { get { return HasComponent(AppComponentsLookup.Progress); } }

    /// <summary>
    /// For the first progress value on an entity; later values go through ReplaceProgress.
    /// </summary>
    public void AddProgress(float newValue) {
        var index = AppComponentsLookup.Progress;
        var component = (ProgressComponent)CreateComponent(index, typeof(ProgressComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each progress step replaces the component, and repeated calls with the same float still
    /// replace it.
    /// </summary>
    public void ReplaceProgress(float newValue) {
        var index = AppComponentsLookup.Progress;
        var component = (ProgressComponent)CreateComponent(index, typeof(ProgressComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveProgress() {
        RemoveComponent(AppComponentsLookup.Progress);
    }

    static readonly PurchasingComponent purchasingComponent = new PurchasingComponent();

    /// <summary>
    /// Purchasing flag, toggled like the others; the setter ignores a write that matches the
    /// current state.
    /// </summary>
    public bool isPurchasing {
        get { return HasComponent(AppComponentsLookup.Purchasing); }
        set {
            if (value != isPurchasing) {
                var index = AppComponentsLookup.Purchasing;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : purchasingComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly RewardedVideoAvailableComponent rewardedVideoAvailableComponent = new RewardedVideoAvailableComponent();

    /// <summary>
    /// Has both added and removed events, so listeners hear rewarded video become available and
    /// unavailable. The guard keeps repeated reports of the same availability silent.
    /// </summary>
    public bool isRewardedVideoAvailable {
        get { return HasComponent(AppComponentsLookup.RewardedVideoAvailable); }
        set {
            if (value != isRewardedVideoAvailable) {
                var index = AppComponentsLookup.RewardedVideoAvailable;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : rewardedVideoAvailableComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Four int insets, one per edge, with an added event for the AnySafeArea listeners.
    /// </summary>
    public SafeAreaComponent safeArea { get { return (SafeAreaComponent)GetComponent(AppComponentsLookup.SafeArea); } }
    public bool hasSafeArea { get { return HasComponent(AppComponentsLookup.SafeArea); } }

    /// <summary>
    /// Parameters run top, bottom, left, right, in field order: AddSafeArea(44, 34, 0, 0) stores
    /// Top 44 and Bottom 34.
    /// </summary>
    public void AddSafeArea(int newTop, int newBottom, int newLeft, int newRight) {
        var index = AppComponentsLookup.SafeArea;
        var component = (SafeAreaComponent)CreateComponent(index, typeof(SafeAreaComponent));
        component.Top = newTop;
        component.Bottom = newBottom;
        component.Left = newLeft;
        component.Right = newRight;
        AddComponent(index, component);
    }

    /// <summary>
    /// Every field is written on each replace, so changing one margin means passing the other three
    /// again.
    /// </summary>
    public void ReplaceSafeArea(int newTop, int newBottom, int newLeft, int newRight) {
        var index = AppComponentsLookup.SafeArea;
        var component = (SafeAreaComponent)CreateComponent(index, typeof(SafeAreaComponent));
        component.Top = newTop;
        component.Bottom = newBottom;
        component.Left = newLeft;
        component.Right = newRight;
        ReplaceComponent(index, component);
    }

    public void RemoveSafeArea() {
        RemoveComponent(AppComponentsLookup.SafeArea);
    }

    /// <summary>
    /// Not Unique, so several entities can each carry a build index, such as 1 for the game scene
    /// that Program registers.
    /// </summary>
    public SceneBuildIndexComponent sceneBuildIndex { get { return (SceneBuildIndexComponent)GetComponent(AppComponentsLookup.SceneBuildIndex); } }
    public bool hasSceneBuildIndex { get { return HasComponent(AppComponentsLookup.SceneBuildIndex); } }

    public void AddSceneBuildIndex(int newValue) {
        var index = AppComponentsLookup.SceneBuildIndex;
        var component = (SceneBuildIndexComponent)CreateComponent(index, typeof(SceneBuildIndexComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceSceneBuildIndex(int newValue) {
        var index = AppComponentsLookup.SceneBuildIndex;
        var component = (SceneBuildIndexComponent)CreateComponent(index, typeof(SceneBuildIndexComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSceneBuildIndex() {
        RemoveComponent(AppComponentsLookup.SceneBuildIndex);
    }

    /// <summary>
    /// Holds a SceneManagement.Scene, which is a struct, so the field keeps its own copy.
    /// </summary>
    public SceneComponent scene { get { return (SceneComponent)GetComponent(AppComponentsLookup.Scene); } }
    public bool hasScene { get { return HasComponent(AppComponentsLookup.Scene); } }

    public void AddScene(UnityEngine.SceneManagement.Scene newValue) {
        var index = AppComponentsLookup.Scene;
        var component = (SceneComponent)CreateComponent(index, typeof(SceneComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceScene(UnityEngine.SceneManagement.Scene newValue) {
        var index = AppComponentsLookup.Scene;
        var component = (SceneComponent)CreateComponent(index, typeof(SceneComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveScene() {
        RemoveComponent(AppComponentsLookup.Scene);
    }

    /// <summary>
    /// Unique start time of the session, stored as the DateTime given.
    /// </summary>
    public SessionStartComponent sessionStart { get { return (SessionStartComponent)GetComponent(AppComponentsLookup.SessionStart); } }
    public bool hasSessionStart { get { return HasComponent(AppComponentsLookup.SessionStart); } }

    public void AddSessionStart(System.DateTime newValue) {
        var index = AppComponentsLookup.SessionStart;
        var component = (SessionStartComponent)CreateComponent(index, typeof(SessionStartComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceSessionStart(System.DateTime newValue) {
        var index = AppComponentsLookup.SessionStart;
        var component = (SessionStartComponent)CreateComponent(index, typeof(SessionStartComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSessionStart() {
        RemoveComponent(AppComponentsLookup.SessionStart);
    }

    static readonly ShowingAdComponent showingAdComponent = new ShowingAdComponent();

    /// <summary>
    /// ShowingAd flag, declared Unique; set and cleared like every flag, with no event declared for
    /// it.
    /// </summary>
    public bool isShowingAd {
        get { return HasComponent(AppComponentsLookup.ShowingAd); }
        set {
            if (value != isShowingAd) {
                var index = AppComponentsLookup.ShowingAd;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : showingAdComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Count of skipped interstitials as a plain int; adding one means replacing with the old Value
    /// plus one.
    /// </summary>
    public SkippedInterstitialComponent skippedInterstitial { get { return (SkippedInterstitialComponent)GetComponent(AppComponentsLookup.SkippedInterstitial); } }
    public bool hasSkippedInterstitial { get { return HasComponent(AppComponentsLookup.SkippedInterstitial); } }

    public void AddSkippedInterstitial(int newValue) {
        var index = AppComponentsLookup.SkippedInterstitial;
        var component = (SkippedInterstitialComponent)CreateComponent(index, typeof(SkippedInterstitialComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceSkippedInterstitial(int newValue) {
        var index = AppComponentsLookup.SkippedInterstitial;
        var component = (SkippedInterstitialComponent)CreateComponent(index, typeof(SkippedInterstitialComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSkippedInterstitial() {
        RemoveComponent(AppComponentsLookup.SkippedInterstitial);
    }

    /// <summary>
    /// A feedback request. The component's cleanup mode destroys the whole entity at cleanup, so
    /// each request lasts until the first cleanup after it is created.
    /// </summary>
    public TapticImpactFeedbackComponent tapticImpactFeedback { get { return (TapticImpactFeedbackComponent)GetComponent(AppComponentsLookup.TapticImpactFeedback); } }
    public bool hasTapticImpactFeedback { get { return HasComponent(AppComponentsLookup.TapticImpactFeedback); } }

    /// <summary>
    /// An entity made with this component asks for one impact. It is destroyed at cleanup, so the
    /// request is not repeated on the next frame.
    /// </summary>
    public void AddTapticImpactFeedback(ImpactFeedback newValue) {
        var index = AppComponentsLookup.TapticImpactFeedback;
        var component = (TapticImpactFeedbackComponent)CreateComponent(index, typeof(TapticImpactFeedbackComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTapticImpactFeedback(ImpactFeedback newValue) {
        var index = AppComponentsLookup.TapticImpactFeedback;
        var component = (TapticImpactFeedbackComponent)CreateComponent(index, typeof(TapticImpactFeedbackComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTapticImpactFeedback() {
        RemoveComponent(AppComponentsLookup.TapticImpactFeedback);
    }

    /// <summary>
    /// Same one-shot cleanup as impact feedback, carrying a NotificationFeedback instead.
    /// </summary>
    public TapticNotificationFeedbackComponent tapticNotificationFeedback { get { return (TapticNotificationFeedbackComponent)GetComponent(AppComponentsLookup.TapticNotificationFeedback); } }
    public bool hasTapticNotificationFeedback { get { return HasComponent(AppComponentsLookup.TapticNotificationFeedback); } }

    public void AddTapticNotificationFeedback(NotificationFeedback newValue) {
        var index = AppComponentsLookup.TapticNotificationFeedback;
        var component = (TapticNotificationFeedbackComponent)CreateComponent(index, typeof(TapticNotificationFeedbackComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTapticNotificationFeedback(NotificationFeedback newValue) {
        var index = AppComponentsLookup.TapticNotificationFeedback;
        var component = (TapticNotificationFeedbackComponent)CreateComponent(index, typeof(TapticNotificationFeedbackComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTapticNotificationFeedback() {
        RemoveComponent(AppComponentsLookup.TapticNotificationFeedback);
    }

    static readonly TapticSelectionFeedbackComponent tapticSelectionFeedbackComponent = new TapticSelectionFeedbackComponent();

    /// <summary>
    /// A selection request is the flag alone. Once set, the entity is destroyed at the next
    /// cleanup, so setting it on an entity that holds other components destroys those too.
    /// </summary>
    public bool isTapticSelectionFeedback {
        get { return HasComponent(AppComponentsLookup.TapticSelectionFeedback); }
        set {
            if (value != isTapticSelectionFeedback) {
                var index = AppComponentsLookup.TapticSelectionFeedback;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : tapticSelectionFeedbackComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The current theme's Id. AppController starts with its first theme config and keeps all of
    /// them in ThemeConfigs, so this Id can be matched back to a config.
    /// </summary>
    public ThemeComponent theme { get { return (ThemeComponent)GetComponent(AppComponentsLookup.Theme); } }
    public bool hasTheme { get { return HasComponent(AppComponentsLookup.Theme); } }

    public void AddTheme(string newValue) {
        var index = AppComponentsLookup.Theme;
        var component = (ThemeComponent)CreateComponent(index, typeof(ThemeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing the Id changes which theme is current. Nothing here checks the Id against
    /// ThemeConfigs, so an unknown Id is stored as given.
    /// </summary>
    public void ReplaceTheme(string newValue) {
        var index = AppComponentsLookup.Theme;
        var component = (ThemeComponent)CreateComponent(index, typeof(ThemeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTheme() {
        RemoveComponent(AppComponentsLookup.Theme);
    }

    static readonly UserAffectedByGdprComponent userAffectedByGdprComponent = new UserAffectedByGdprComponent();

    /// <summary>
    /// AppController sets the app context's flag from LocaleService's NeedsGdprConsent for the
    /// country code; when the flag is absent, the user counts as unaffected.
    /// </summary>
    public bool isUserAffectedByGdpr {
        get { return HasComponent(AppComponentsLookup.UserAffectedByGdpr); }
        set {
            if (value != isUserAffectedByGdpr) {
                var index = AppComponentsLookup.UserAffectedByGdpr;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : userAffectedByGdprComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    static readonly VibrationEnabledComponent vibrationEnabledComponent = new VibrationEnabledComponent();

    /// <summary>
    /// Turning vibration on adds the flag and fires the added event; turning it off removes the
    /// flag and fires the removed event, since the component declares both.
    /// </summary>
    public bool isVibrationEnabled {
        get { return HasComponent(AppComponentsLookup.VibrationEnabled); }
        set {
            if (value != isVibrationEnabled) {
                var index = AppComponentsLookup.VibrationEnabled;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : vibrationEnabledComponent;

                    // Added only when vibration was off, so listeners never hear it turned on
                    // twice in a row.
                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}

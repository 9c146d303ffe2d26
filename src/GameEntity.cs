/// <summary>
/// Gives each game entity named accessors over its Entitas component slots, so callers read, add,
/// replace and remove components by name instead of by an integer index from GameComponentsLookup.
/// Value components share one pattern: CreateComponent supplies an instance, the new value is
/// written into it, and AddComponent or ReplaceComponent attaches it, which lets the entity's
/// context and groups react to the change. Flag components carry no data and are toggled through
/// bool properties that reuse a pooled or shared static instance. Listener components hold a list
/// of callbacks, and the single-listener overloads edit that stored list and then re-attach it
/// through Replace so that observers see every change.
/// </summary>
public sealed class GameEntity : Entitas.Entity, IDestroyedEntity {

    /// <summary>
    /// Casts whatever sits at the AnyCurrentMapSegmentListener index; check
    /// hasAnyCurrentMapSegmentListener first, because the single-listener Remove below reads this
    /// getter without any presence check.
    /// </summary>
    public AnyCurrentMapSegmentListenerComponent anyCurrentMapSegmentListener { get { return (AnyCurrentMapSegmentListenerComponent)GetComponent(GameComponentsLookup.AnyCurrentMapSegmentListener); } }
    public bool hasAnyCurrentMapSegmentListener { get { return HasComponent(GameComponentsLookup.AnyCurrentMapSegmentListener); } }

    /// <summary>
    /// Attaches a new listener component holding the given list; in Entitas, AddComponent rejects a
    /// slot that is already filled, so use Replace when the component may already exist.
    /// </summary>
    public void AddAnyCurrentMapSegmentListener(System.Collections.Generic.List<IAnyCurrentMapSegmentListener> newValue) {
        var index = GameComponentsLookup.AnyCurrentMapSegmentListener;
        // CreateComponent pops a previously released instance from this index's component pool
        // when one is available, so the value field must be written before attaching rather than
        // assumed to be empty.
        var component = (AnyCurrentMapSegmentListenerComponent)CreateComponent(index, typeof(AnyCurrentMapSegmentListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not the slot is filled: Entitas adds the component when it is missing, and
    /// otherwise swaps in the new instance, releases the old one to the pool and raises a replaced
    /// event.
    /// </summary>
    public void ReplaceAnyCurrentMapSegmentListener(System.Collections.Generic.List<IAnyCurrentMapSegmentListener> newValue) {
        var index = GameComponentsLookup.AnyCurrentMapSegmentListener;
        var component = (AnyCurrentMapSegmentListenerComponent)CreateComponent(index, typeof(AnyCurrentMapSegmentListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the whole listener list in one step; Entitas requires the component to be present when
    /// removing it.
    /// </summary>
    public void RemoveAnyCurrentMapSegmentListener() {
        RemoveComponent(GameComponentsLookup.AnyCurrentMapSegmentListener);
    }

    /// <summary>
    /// Appends one listener, creating an empty list first when the component is absent, so the
    /// first call on a bare entity yields a one-element list. Duplicates are not filtered: adding
    /// the same listener twice stores it twice and the list then holds two entries.
    /// </summary>
    public void AddAnyCurrentMapSegmentListener(IAnyCurrentMapSegmentListener value) {
        var list = hasAnyCurrentMapSegmentListener
            ? anyCurrentMapSegmentListener.value
            : new System.Collections.Generic.List<IAnyCurrentMapSegmentListener>();
        // The list read from the component is edited before Replace runs, so any holder of that
        // same list already sees the new entry.
        list.Add(value);
        // Replace instead of Add because the component may or may not exist yet; the call also
        // raises the change to observers of the context.
        ReplaceAnyCurrentMapSegmentListener(list);
    }

    /// <summary>
    /// Requires the listener component to be present, since its list is read straight from the
    /// getter.
    /// </summary>
    public void RemoveAnyCurrentMapSegmentListener(IAnyCurrentMapSegmentListener value, bool removeComponentWhenEmpty = true) {
        var list = anyCurrentMapSegmentListener.value;
        // List.Remove drops only the first matching entry and returns false when nothing matches;
        // either result falls through to the count check.
        list.Remove(value);
        // Example: with [a, a], removing a leaves [a], Count is 1, so the component is replaced
        // and stays. With [a], Count drops to 0 and the component is removed, unless
        // removeComponentWhenEmpty is false, which keeps an empty list attached.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyCurrentMapSegmentListener();
        } else {
            // Replace runs even when nothing was removed, so passing an unregistered listener
            // still re-attaches the unchanged list and raises a replaced event.
            ReplaceAnyCurrentMapSegmentListener(list);
        }
    }

    /// <summary>
    /// Same read rule as the other listener getters: test hasAnyLaneListener before using the
    /// result.
    /// </summary>
    public AnyLaneListenerComponent anyLaneListener { get { return (AnyLaneListenerComponent)GetComponent(GameComponentsLookup.AnyLaneListener); } }
    public bool hasAnyLaneListener { get { return HasComponent(GameComponentsLookup.AnyLaneListener); } }

    /// <summary>
    /// Fails in Entitas if a lane listener component is already attached; the single-listener
    /// overload below avoids that by always going through Replace.
    /// </summary>
    public void AddAnyLaneListener(System.Collections.Generic.List<IAnyLaneListener> newValue) {
        var index = GameComponentsLookup.AnyLaneListener;
        var component = (AnyLaneListenerComponent)CreateComponent(index, typeof(AnyLaneListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps the lane listener component; the previous instance goes back to the component
    /// pool for reuse.
    /// </summary>
    public void ReplaceAnyLaneListener(System.Collections.Generic.List<IAnyLaneListener> newValue) {
        var index = GameComponentsLookup.AnyLaneListener;
        var component = (AnyLaneListenerComponent)CreateComponent(index, typeof(AnyLaneListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes every registered lane listener at once; the component must be present.
    /// </summary>
    public void RemoveAnyLaneListener() {
        RemoveComponent(GameComponentsLookup.AnyLaneListener);
    }

    /// <summary>
    /// The first registered listener creates the component; later calls extend the stored list
    /// through Replace.
    /// </summary>
    public void AddAnyLaneListener(IAnyLaneListener value) {
        var list = hasAnyLaneListener
            ? anyLaneListener.value
            : new System.Collections.Generic.List<IAnyLaneListener>();
        list.Add(value);
        ReplaceAnyLaneListener(list);
    }

    /// <summary>
    /// With removeComponentWhenEmpty left at true, removing the last listener detaches the
    /// component, so hasAnyLaneListener turns false afterwards.
    /// </summary>
    public void RemoveAnyLaneListener(IAnyLaneListener value, bool removeComponentWhenEmpty = true) {
        var list = anyLaneListener.value;
        // Only the first occurrence of the listener is dropped; a listener added twice needs two
        // calls to be fully gone.
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyLaneListener();
        } else {
            ReplaceAnyLaneListener(list);
        }
    }

    /// <summary>
    /// Returns the player-dead listener component; requires hasAnyPlayerDeadListener to be true.
    /// </summary>
    public AnyPlayerDeadListenerComponent anyPlayerDeadListener { get { return (AnyPlayerDeadListenerComponent)GetComponent(GameComponentsLookup.AnyPlayerDeadListener); } }
    public bool hasAnyPlayerDeadListener { get { return HasComponent(GameComponentsLookup.AnyPlayerDeadListener); } }

    /// <summary>
    /// Adding when the slot is already filled is rejected by Entitas; this overload suits only
    /// entities without the component.
    /// </summary>
    public void AddAnyPlayerDeadListener(System.Collections.Generic.List<IAnyPlayerDeadListener> newValue) {
        var index = GameComponentsLookup.AnyPlayerDeadListener;
        var component = (AnyPlayerDeadListenerComponent)CreateComponent(index, typeof(AnyPlayerDeadListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// The replacement instance comes from CreateComponent, so it may be a recycled object whose
    /// value field is overwritten here.
    /// </summary>
    public void ReplaceAnyPlayerDeadListener(System.Collections.Generic.List<IAnyPlayerDeadListener> newValue) {
        var index = GameComponentsLookup.AnyPlayerDeadListener;
        var component = (AnyPlayerDeadListenerComponent)CreateComponent(index, typeof(AnyPlayerDeadListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyPlayerDeadListener() {
        RemoveComponent(GameComponentsLookup.AnyPlayerDeadListener);
    }

    /// <summary>
    /// Reads the stored list when present, otherwise starts a new one, then re-attaches it so
    /// observers see the addition.
    /// </summary>
    public void AddAnyPlayerDeadListener(IAnyPlayerDeadListener value) {
        var list = hasAnyPlayerDeadListener
            ? anyPlayerDeadListener.value
            : new System.Collections.Generic.List<IAnyPlayerDeadListener>();
        list.Add(value);
        ReplaceAnyPlayerDeadListener(list);
    }

    /// <summary>
    /// Assumes the component exists; calling this on an entity that never registered a player-dead
    /// listener reaches the getter with nothing attached.
    /// </summary>
    public void RemoveAnyPlayerDeadListener(IAnyPlayerDeadListener value, bool removeComponentWhenEmpty = true) {
        var list = anyPlayerDeadListener.value;
        list.Remove(value);
        // Example: removing the only listener with the default flag removes the component; with
        // removeComponentWhenEmpty false the entity keeps an empty list and still reports
        // hasAnyPlayerDeadListener.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyPlayerDeadListener();
        } else {
            ReplaceAnyPlayerDeadListener(list);
        }
    }

    /// <summary>
    /// Reads the player listener component; only valid once hasAnyPlayerListener is true.
    /// </summary>
    public AnyPlayerListenerComponent anyPlayerListener { get { return (AnyPlayerListenerComponent)GetComponent(GameComponentsLookup.AnyPlayerListener); } }
    public bool hasAnyPlayerListener { get { return HasComponent(GameComponentsLookup.AnyPlayerListener); } }

    /// <summary>
    /// Attaches the given list as the player listener component; Entitas rejects this call on an
    /// entity that already has one.
    /// </summary>
    public void AddAnyPlayerListener(System.Collections.Generic.List<IAnyPlayerListener> newValue) {
        var index = GameComponentsLookup.AnyPlayerListener;
        var component = (AnyPlayerListenerComponent)CreateComponent(index, typeof(AnyPlayerListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Add-or-swap for the player listener list, raising a replaced event when a component was
    /// already present.
    /// </summary>
    public void ReplaceAnyPlayerListener(System.Collections.Generic.List<IAnyPlayerListener> newValue) {
        var index = GameComponentsLookup.AnyPlayerListener;
        var component = (AnyPlayerListenerComponent)CreateComponent(index, typeof(AnyPlayerListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyPlayerListener() {
        RemoveComponent(GameComponentsLookup.AnyPlayerListener);
    }

    /// <summary>
    /// The same listener may be added more than once; each call appends another entry.
    /// </summary>
    public void AddAnyPlayerListener(IAnyPlayerListener value) {
        var list = hasAnyPlayerListener
            ? anyPlayerListener.value
            : new System.Collections.Generic.List<IAnyPlayerListener>();
        list.Add(value);
        ReplaceAnyPlayerListener(list);
    }

    /// <summary>
    /// When the listener is not in the list, Remove changes nothing, and the unchanged list is
    /// either re-attached or, if already empty and the flag is true, removed.
    /// </summary>
    public void RemoveAnyPlayerListener(IAnyPlayerListener value, bool removeComponentWhenEmpty = true) {
        var list = anyPlayerListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyPlayerListener();
        } else {
            ReplaceAnyPlayerListener(list);
        }
    }

    /// <summary>
    /// One shared AppCanvasComponent for every entity: a flag component has no fields, so the same
    /// instance can fill the slot whenever the pool is empty.
    /// </summary>
    static readonly AppCanvasComponent appCanvasComponent = new AppCanvasComponent();

    /// <summary>
    /// Reading returns presence of the AppCanvas flag; assigning adds or removes it.
    /// </summary>
    public bool isAppCanvas {
        get { return HasComponent(GameComponentsLookup.AppCanvas); }
        set {
            // The equality guard makes repeated assignments do nothing; without it, setting true
            // twice would call AddComponent on a filled slot and setting false twice would remove
            // a missing component.
            if (value != isAppCanvas) {
                var index = GameComponentsLookup.AppCanvas;
                if (value) {
                    // Prefers an instance released to this index's pool before falling back to the
                    // shared static one.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : appCanvasComponent;

                    AddComponent(index, component);
                } else {
                    // Removal releases the instance to the component pool, where the next true
                    // assignment on any entity can pop it.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Returns the asset component; its string Value is only meaningful after hasAsset is
    /// confirmed.
    /// </summary>
    public AssetComponent asset { get { return (AssetComponent)GetComponent(GameComponentsLookup.Asset); } }
    public bool hasAsset { get { return HasComponent(GameComponentsLookup.Asset); } }

    /// <summary>
    /// Stores the string as given; no check is made for null or empty values.
    /// </summary>
    public void AddAsset(string newValue) {
        var index = GameComponentsLookup.Asset;
        var component = (AssetComponent)CreateComponent(index, typeof(AssetComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace suits changing the asset on an entity that already has one, since Add would be
    /// rejected there.
    /// </summary>
    public void ReplaceAsset(string newValue) {
        var index = GameComponentsLookup.Asset;
        var component = (AssetComponent)CreateComponent(index, typeof(AssetComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAsset() {
        RemoveComponent(GameComponentsLookup.Asset);
    }

    /// <summary>
    /// Reads the current map segment component, whose Value is a MapSegmentView.
    /// </summary>
    public CurrentMapSegmentComponent currentMapSegment { get { return (CurrentMapSegmentComponent)GetComponent(GameComponentsLookup.CurrentMapSegment); } }
    public bool hasCurrentMapSegment { get { return HasComponent(GameComponentsLookup.CurrentMapSegment); } }

    /// <summary>
    /// Attaches the segment view as given; a null view is stored without complaint.
    /// </summary>
    public void AddCurrentMapSegment(MapSegmentView newValue) {
        var index = GameComponentsLookup.CurrentMapSegment;
        var component = (CurrentMapSegmentComponent)CreateComponent(index, typeof(CurrentMapSegmentComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swapping the current segment goes through Replace so that observers registered for this
    /// component see the change.
    /// </summary>
    public void ReplaceCurrentMapSegment(MapSegmentView newValue) {
        var index = GameComponentsLookup.CurrentMapSegment;
        var component = (CurrentMapSegmentComponent)CreateComponent(index, typeof(CurrentMapSegmentComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches the current segment component; the component must be present for Entitas to accept
    /// the removal.
    /// </summary>
    public void RemoveCurrentMapSegment() {
        RemoveComponent(GameComponentsLookup.CurrentMapSegment);
    }

    /// <summary>
    /// Shared instance for the Destroyed flag, used only when the Destroyed component pool has
    /// nothing to pop.
    /// </summary>
    static readonly DestroyedComponent destroyedComponent = new DestroyedComponent();

    /// <summary>
    /// True when the Destroyed flag component is attached to this entity.
    /// </summary>
    public bool isDestroyed {
        get { return HasComponent(GameComponentsLookup.Destroyed); }
        set {
            // Assigning the current value again is ignored, which keeps Add and Remove from
            // running on an already matching slot.
            if (value != isDestroyed) {
                var index = GameComponentsLookup.Destroyed;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : destroyedComponent;

                    // Attaching the flag raises the usual component-added event, so any group or
                    // system matching Destroyed sees this entity.
                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared GameCanvas flag instance; safe to reuse across entities only because the component
    /// holds no state.
    /// </summary>
    static readonly GameCanvasComponent gameCanvasComponent = new GameCanvasComponent();

    public bool isGameCanvas {
        get { return HasComponent(GameComponentsLookup.GameCanvas); }
        set {
            // Guard against redundant toggles; the body only runs when the requested state differs
            // from the current one.
            if (value != isGameCanvas) {
                var index = GameComponentsLookup.GameCanvas;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : gameCanvasComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Returns the destroyed-listener component; check hasGameDestroyedListener first.
    /// </summary>
    public GameDestroyedListenerComponent gameDestroyedListener { get { return (GameDestroyedListenerComponent)GetComponent(GameComponentsLookup.GameDestroyedListener); } }
    public bool hasGameDestroyedListener { get { return HasComponent(GameComponentsLookup.GameDestroyedListener); } }

    /// <summary>
    /// Entitas rejects adding this listener component twice; prefer the single-listener overload,
    /// which handles both cases.
    /// </summary>
    public void AddGameDestroyedListener(System.Collections.Generic.List<IGameDestroyedListener> newValue) {
        var index = GameComponentsLookup.GameDestroyedListener;
        var component = (GameDestroyedListenerComponent)CreateComponent(index, typeof(GameDestroyedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the component if missing, otherwise swaps it and releases the old instance to the pool.
    /// </summary>
    public void ReplaceGameDestroyedListener(System.Collections.Generic.List<IGameDestroyedListener> newValue) {
        var index = GameComponentsLookup.GameDestroyedListener;
        var component = (GameDestroyedListenerComponent)CreateComponent(index, typeof(GameDestroyedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveGameDestroyedListener() {
        RemoveComponent(GameComponentsLookup.GameDestroyedListener);
    }

    /// <summary>
    /// First call creates the list, later calls extend it; duplicates are kept.
    /// </summary>
    public void AddGameDestroyedListener(IGameDestroyedListener value) {
        var list = hasGameDestroyedListener
            ? gameDestroyedListener.value
            : new System.Collections.Generic.List<IGameDestroyedListener>();
        list.Add(value);
        ReplaceGameDestroyedListener(list);
    }

    /// <summary>
    /// Requires an attached destroyed-listener component, as the list is read from it without a
    /// presence test.
    /// </summary>
    public void RemoveGameDestroyedListener(IGameDestroyedListener value, bool removeComponentWhenEmpty = true) {
        var list = gameDestroyedListener.value;
        list.Remove(value);
        // Default behaviour removes the component when the list becomes empty, returning
        // hasGameDestroyedListener to false.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveGameDestroyedListener();
        } else {
            ReplaceGameDestroyedListener(list);
        }
    }

    /// <summary>
    /// Reads the Invincible component, whose Value is an int.
    /// </summary>
    public InvincibleComponent invincible { get { return (InvincibleComponent)GetComponent(GameComponentsLookup.Invincible); } }
    public bool hasInvincible { get { return HasComponent(GameComponentsLookup.Invincible); } }

    /// <summary>
    /// Stores the int as given; no range check is made, so zero and negative values are accepted.
    /// </summary>
    public void AddInvincible(int newValue) {
        var index = GameComponentsLookup.Invincible;
        var component = (InvincibleComponent)CreateComponent(index, typeof(InvincibleComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Changing the stored int on an entity that already has the component requires Replace; Add
    /// would be rejected.
    /// </summary>
    public void ReplaceInvincible(int newValue) {
        var index = GameComponentsLookup.Invincible;
        var component = (InvincibleComponent)CreateComponent(index, typeof(InvincibleComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches the Invincible component; the component must exist for the removal to be accepted.
    /// </summary>
    public void RemoveInvincible() {
        RemoveComponent(GameComponentsLookup.Invincible);
    }

    /// <summary>
    /// Reads the list of callbacks registered for the Invincible component; requires
    /// hasInvincibleListener.
    /// </summary>
    public InvincibleListenerComponent invincibleListener { get { return (InvincibleListenerComponent)GetComponent(GameComponentsLookup.InvincibleListener); } }
    public bool hasInvincibleListener { get { return HasComponent(GameComponentsLookup.InvincibleListener); } }

    /// <summary>
    /// Attaches the caller's list unchanged; Entitas rejects this if the slot is already filled.
    /// </summary>
    public void AddInvincibleListener(System.Collections.Generic.List<IInvincibleListener> newValue) {
        var index = GameComponentsLookup.InvincibleListener;
        var component = (InvincibleListenerComponent)CreateComponent(index, typeof(InvincibleListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceInvincibleListener(System.Collections.Generic.List<IInvincibleListener> newValue) {
        var index = GameComponentsLookup.InvincibleListener;
        var component = (InvincibleListenerComponent)CreateComponent(index, typeof(InvincibleListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveInvincibleListener() {
        RemoveComponent(GameComponentsLookup.InvincibleListener);
    }

    /// <summary>
    /// Appends one callback and re-attaches the list through Replace, creating the component on
    /// first use.
    /// </summary>
    public void AddInvincibleListener(IInvincibleListener value) {
        var list = hasInvincibleListener
            ? invincibleListener.value
            : new System.Collections.Generic.List<IInvincibleListener>();
        list.Add(value);
        ReplaceInvincibleListener(list);
    }

    /// <summary>
    /// Only the first matching callback is removed; example: [x, y, x] minus x gives [y, x], Count
    /// 2, so the component is replaced, not removed.
    /// </summary>
    public void RemoveInvincibleListener(IInvincibleListener value, bool removeComponentWhenEmpty = true) {
        var list = invincibleListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveInvincibleListener();
        } else {
            ReplaceInvincibleListener(list);
        }
    }

    /// <summary>
    /// Reads the callbacks registered under InvincibleRemovedListener; check
    /// hasInvincibleRemovedListener first.
    /// </summary>
    public InvincibleRemovedListenerComponent invincibleRemovedListener { get { return (InvincibleRemovedListenerComponent)GetComponent(GameComponentsLookup.InvincibleRemovedListener); } }
    public bool hasInvincibleRemovedListener { get { return HasComponent(GameComponentsLookup.InvincibleRemovedListener); } }

    /// <summary>
    /// Adds the removed-listener component; fails in Entitas when it is already attached.
    /// </summary>
    public void AddInvincibleRemovedListener(System.Collections.Generic.List<IInvincibleRemovedListener> newValue) {
        var index = GameComponentsLookup.InvincibleRemovedListener;
        var component = (InvincibleRemovedListenerComponent)CreateComponent(index, typeof(InvincibleRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceInvincibleRemovedListener(System.Collections.Generic.List<IInvincibleRemovedListener> newValue) {
        var index = GameComponentsLookup.InvincibleRemovedListener;
        var component = (InvincibleRemovedListenerComponent)CreateComponent(index, typeof(InvincibleRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveInvincibleRemovedListener() {
        RemoveComponent(GameComponentsLookup.InvincibleRemovedListener);
    }

    /// <summary>
    /// Re-attaching through Replace covers both the first registration and later ones.
    /// </summary>
    public void AddInvincibleRemovedListener(IInvincibleRemovedListener value) {
        var list = hasInvincibleRemovedListener
            ? invincibleRemovedListener.value
            : new System.Collections.Generic.List<IInvincibleRemovedListener>();
        list.Add(value);
        ReplaceInvincibleRemovedListener(list);
    }

    /// <summary>
    /// With the flag at true, removing the last callback detaches the component; with false, an
    /// empty list stays attached.
    /// </summary>
    public void RemoveInvincibleRemovedListener(IInvincibleRemovedListener value, bool removeComponentWhenEmpty = true) {
        var list = invincibleRemovedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveInvincibleRemovedListener();
        } else {
            ReplaceInvincibleRemovedListener(list);
        }
    }

    /// <summary>
    /// Reads the Lane component, whose Value is an int.
    /// </summary>
    public LaneComponent lane { get { return (LaneComponent)GetComponent(GameComponentsLookup.Lane); } }
    public bool hasLane { get { return HasComponent(GameComponentsLookup.Lane); } }

    /// <summary>
    /// Stores any int as the lane; no bounds are enforced here.
    /// </summary>
    public void AddLane(int newValue) {
        var index = GameComponentsLookup.Lane;
        var component = (LaneComponent)CreateComponent(index, typeof(LaneComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Moving an entity to another lane uses Replace, which also works when no Lane component
    /// exists yet.
    /// </summary>
    public void ReplaceLane(int newValue) {
        var index = GameComponentsLookup.Lane;
        var component = (LaneComponent)CreateComponent(index, typeof(LaneComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveLane() {
        RemoveComponent(GameComponentsLookup.Lane);
    }

    /// <summary>
    /// Shared LevelTransition flag instance, popped only when the pool for this index is empty.
    /// </summary>
    static readonly LevelTransitionComponent levelTransitionComponent = new LevelTransitionComponent();

    public bool isLevelTransition {
        get { return HasComponent(GameComponentsLookup.LevelTransition); }
        set {
            // The guard skips the body when the flag already matches, so toggling true on a
            // transitioning entity does nothing.
            if (value != isLevelTransition) {
                var index = GameComponentsLookup.LevelTransition;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : levelTransitionComponent;

                    // Adding the flag raises the component-added event that groups matching
                    // LevelTransition rely on.
                    AddComponent(index, component);
                } else {
                    // Clearing the flag removes the component and releases its instance back to
                    // the pool.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Reads the LevelTransition listener list; requires hasLevelTransitionListener.
    /// </summary>
    public LevelTransitionListenerComponent levelTransitionListener { get { return (LevelTransitionListenerComponent)GetComponent(GameComponentsLookup.LevelTransitionListener); } }
    public bool hasLevelTransitionListener { get { return HasComponent(GameComponentsLookup.LevelTransitionListener); } }

    /// <summary>
    /// Attaches the given list; Entitas rejects a second Add on the same slot.
    /// </summary>
    public void AddLevelTransitionListener(System.Collections.Generic.List<ILevelTransitionListener> newValue) {
        var index = GameComponentsLookup.LevelTransitionListener;
        var component = (LevelTransitionListenerComponent)CreateComponent(index, typeof(LevelTransitionListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceLevelTransitionListener(System.Collections.Generic.List<ILevelTransitionListener> newValue) {
        var index = GameComponentsLookup.LevelTransitionListener;
        var component = (LevelTransitionListenerComponent)CreateComponent(index, typeof(LevelTransitionListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveLevelTransitionListener() {
        RemoveComponent(GameComponentsLookup.LevelTransitionListener);
    }

    /// <summary>
    /// Creates the list on first registration and extends it afterwards, then re-attaches it with
    /// Replace.
    /// </summary>
    public void AddLevelTransitionListener(ILevelTransitionListener value) {
        var list = hasLevelTransitionListener
            ? levelTransitionListener.value
            : new System.Collections.Generic.List<ILevelTransitionListener>();
        list.Add(value);
        ReplaceLevelTransitionListener(list);
    }

    /// <summary>
    /// Assumes the component is present; the list is read directly from the getter.
    /// </summary>
    public void RemoveLevelTransitionListener(ILevelTransitionListener value, bool removeComponentWhenEmpty = true) {
        var list = levelTransitionListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveLevelTransitionListener();
        } else {
            ReplaceLevelTransitionListener(list);
        }
    }

    /// <summary>
    /// Reads the list of callbacks for LevelTransition removal; check
    /// hasLevelTransitionRemovedListener first.
    /// </summary>
    public LevelTransitionRemovedListenerComponent levelTransitionRemovedListener { get { return (LevelTransitionRemovedListenerComponent)GetComponent(GameComponentsLookup.LevelTransitionRemovedListener); } }
    public bool hasLevelTransitionRemovedListener { get { return HasComponent(GameComponentsLookup.LevelTransitionRemovedListener); } }

    /// <summary>
    /// Adds the component holding the list as given; use Replace when one may already be attached.
    /// </summary>
    public void AddLevelTransitionRemovedListener(System.Collections.Generic.List<ILevelTransitionRemovedListener> newValue) {
        var index = GameComponentsLookup.LevelTransitionRemovedListener;
        var component = (LevelTransitionRemovedListenerComponent)CreateComponent(index, typeof(LevelTransitionRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceLevelTransitionRemovedListener(System.Collections.Generic.List<ILevelTransitionRemovedListener> newValue) {
        var index = GameComponentsLookup.LevelTransitionRemovedListener;
        var component = (LevelTransitionRemovedListenerComponent)CreateComponent(index, typeof(LevelTransitionRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveLevelTransitionRemovedListener() {
        RemoveComponent(GameComponentsLookup.LevelTransitionRemovedListener);
    }

    /// <summary>
    /// Duplicate registrations are kept, so the same callback can appear more than once.
    /// </summary>
    public void AddLevelTransitionRemovedListener(ILevelTransitionRemovedListener value) {
        var list = hasLevelTransitionRemovedListener
            ? levelTransitionRemovedListener.value
            : new System.Collections.Generic.List<ILevelTransitionRemovedListener>();
        list.Add(value);
        ReplaceLevelTransitionRemovedListener(list);
    }

    /// <summary>
    /// Example: removing the sole entry with the default flag removes the component, so a later
    /// single-listener Remove would find no component to read.
    /// </summary>
    public void RemoveLevelTransitionRemovedListener(ILevelTransitionRemovedListener value, bool removeComponentWhenEmpty = true) {
        var list = levelTransitionRemovedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveLevelTransitionRemovedListener();
        } else {
            ReplaceLevelTransitionRemovedListener(list);
        }
    }

    /// <summary>
    /// Shared Modal flag instance for the empty-pool case; the component carries no data.
    /// </summary>
    static readonly ModalComponent modalComponent = new ModalComponent();

    public bool isModal {
        get { return HasComponent(GameComponentsLookup.Modal); }
        set {
            // Assigning the current state again is a no-op, preventing a double Add or a Remove of
            // a missing flag.
            if (value != isModal) {
                var index = GameComponentsLookup.Modal;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : modalComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Reads the ModalStack component, whose Value is a list of GameEntity.
    /// </summary>
    public ModalStackComponent modalStack { get { return (ModalStackComponent)GetComponent(GameComponentsLookup.ModalStack); } }
    public bool hasModalStack { get { return HasComponent(GameComponentsLookup.ModalStack); } }

    /// <summary>
    /// Hands the list to the component as given; edits made to that list afterwards do not go
    /// through Replace, so no replaced event is raised for them.
    /// </summary>
    public void AddModalStack(System.Collections.Generic.List<GameEntity> newValue) {
        var index = GameComponentsLookup.ModalStack;
        var component = (ModalStackComponent)CreateComponent(index, typeof(ModalStackComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace is the path that raises a replaced event, which is what observers of ModalStack can
    /// react to when the stack changes.
    /// </summary>
    public void ReplaceModalStack(System.Collections.Generic.List<GameEntity> newValue) {
        var index = GameComponentsLookup.ModalStack;
        var component = (ModalStackComponent)CreateComponent(index, typeof(ModalStackComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveModalStack() {
        RemoveComponent(GameComponentsLookup.ModalStack);
    }

    /// <summary>
    /// Reads the NextMapSegment component, holding a MapSegmentView.
    /// </summary>
    public NextMapSegmentComponent nextMapSegment { get { return (NextMapSegmentComponent)GetComponent(GameComponentsLookup.NextMapSegment); } }
    public bool hasNextMapSegment { get { return HasComponent(GameComponentsLookup.NextMapSegment); } }

    /// <summary>
    /// Attaches the next segment view; Entitas rejects this when NextMapSegment is already present.
    /// </summary>
    public void AddNextMapSegment(MapSegmentView newValue) {
        var index = GameComponentsLookup.NextMapSegment;
        var component = (NextMapSegmentComponent)CreateComponent(index, typeof(NextMapSegmentComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps the next segment, or adds it when none is attached.
    /// </summary>
    public void ReplaceNextMapSegment(MapSegmentView newValue) {
        var index = GameComponentsLookup.NextMapSegment;
        var component = (NextMapSegmentComponent)CreateComponent(index, typeof(NextMapSegmentComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveNextMapSegment() {
        RemoveComponent(GameComponentsLookup.NextMapSegment);
    }

    /// <summary>
    /// Reads the NextMapSegment listener list; requires hasNextMapSegmentListener.
    /// </summary>
    public NextMapSegmentListenerComponent nextMapSegmentListener { get { return (NextMapSegmentListenerComponent)GetComponent(GameComponentsLookup.NextMapSegmentListener); } }
    public bool hasNextMapSegmentListener { get { return HasComponent(GameComponentsLookup.NextMapSegmentListener); } }

    public void AddNextMapSegmentListener(System.Collections.Generic.List<INextMapSegmentListener> newValue) {
        var index = GameComponentsLookup.NextMapSegmentListener;
        var component = (NextMapSegmentListenerComponent)CreateComponent(index, typeof(NextMapSegmentListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceNextMapSegmentListener(System.Collections.Generic.List<INextMapSegmentListener> newValue) {
        var index = GameComponentsLookup.NextMapSegmentListener;
        var component = (NextMapSegmentListenerComponent)CreateComponent(index, typeof(NextMapSegmentListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveNextMapSegmentListener() {
        RemoveComponent(GameComponentsLookup.NextMapSegmentListener);
    }

    /// <summary>
    /// First registration creates the list; later ones extend it, duplicates included.
    /// </summary>
    public void AddNextMapSegmentListener(INextMapSegmentListener value) {
        var list = hasNextMapSegmentListener
            ? nextMapSegmentListener.value
            : new System.Collections.Generic.List<INextMapSegmentListener>();
        list.Add(value);
        ReplaceNextMapSegmentListener(list);
    }

    /// <summary>
    /// Removing a callback that is not registered leaves the list unchanged but still re-attaches
    /// it through Replace.
    /// </summary>
    public void RemoveNextMapSegmentListener(INextMapSegmentListener value, bool removeComponentWhenEmpty = true) {
        var list = nextMapSegmentListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveNextMapSegmentListener();
        } else {
            ReplaceNextMapSegmentListener(list);
        }
    }

    /// <summary>
    /// Reads the ObjectPool component, which pairs a string Id with an ObjectPool of IView.
    /// </summary>
    public ObjectPoolComponent objectPool { get { return (ObjectPoolComponent)GetComponent(GameComponentsLookup.ObjectPool); } }
    public bool hasObjectPool { get { return HasComponent(GameComponentsLookup.ObjectPool); } }

    /// <summary>
    /// Both fields are written before attaching, so the component never reaches observers with only
    /// one of them set.
    /// </summary>
    public void AddObjectPool(string newId, DesperateDevs.Utils.ObjectPool<IView> newValue) {
        var index = GameComponentsLookup.ObjectPool;
        var component = (ObjectPoolComponent)CreateComponent(index, typeof(ObjectPoolComponent));
        component.Id = newId;
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace needs both the Id and the pool; changing one field alone means passing the other's
    /// current value again.
    /// </summary>
    public void ReplaceObjectPool(string newId, DesperateDevs.Utils.ObjectPool<IView> newValue) {
        var index = GameComponentsLookup.ObjectPool;
        var component = (ObjectPoolComponent)CreateComponent(index, typeof(ObjectPoolComponent));
        component.Id = newId;
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveObjectPool() {
        RemoveComponent(GameComponentsLookup.ObjectPool);
    }

    /// <summary>
    /// Reads the Parent component, whose Value is an IView.
    /// </summary>
    public ParentComponent parent { get { return (ParentComponent)GetComponent(GameComponentsLookup.Parent); } }
    public bool hasParent { get { return HasComponent(GameComponentsLookup.Parent); } }

    /// <summary>
    /// Stores the parent view as given; null is not rejected here.
    /// </summary>
    public void AddParent(IView newValue) {
        var index = GameComponentsLookup.Parent;
        var component = (ParentComponent)CreateComponent(index, typeof(ParentComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceParent(IView newValue) {
        var index = GameComponentsLookup.Parent;
        var component = (ParentComponent)CreateComponent(index, typeof(ParentComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveParent() {
        RemoveComponent(GameComponentsLookup.Parent);
    }

    /// <summary>
    /// Shared Player flag instance, used when the Player component pool has nothing to reuse.
    /// </summary>
    static readonly PlayerComponent playerComponent = new PlayerComponent();

    public bool isPlayer {
        get { return HasComponent(GameComponentsLookup.Player); }
        set {
            // The guard means assigning true to an existing player, or false to a non-player,
            // changes nothing.
            if (value != isPlayer) {
                var index = GameComponentsLookup.Player;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : playerComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared PlayerDead flag instance; reused freely because the component has no fields.
    /// </summary>
    static readonly PlayerDeadComponent playerDeadComponent = new PlayerDeadComponent();

    public bool isPlayerDead {
        get { return HasComponent(GameComponentsLookup.PlayerDead); }
        set {
            // Skips the body when the dead state already matches the requested value, so only real
            // transitions raise added or removed events.
            if (value != isPlayerDead) {
                var index = GameComponentsLookup.PlayerDead;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : playerDeadComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Reads the PlayerProgress component, whose Value is a float.
    /// </summary>
    public PlayerProgressComponent playerProgress { get { return (PlayerProgressComponent)GetComponent(GameComponentsLookup.PlayerProgress); } }
    public bool hasPlayerProgress { get { return HasComponent(GameComponentsLookup.PlayerProgress); } }

    /// <summary>
    /// Stores the float as given; no clamping, so values outside any expected range are kept.
    /// </summary>
    public void AddPlayerProgress(float newValue) {
        var index = GameComponentsLookup.PlayerProgress;
        var component = (PlayerProgressComponent)CreateComponent(index, typeof(PlayerProgressComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Updates progress through Replace, which also adds the component on an entity that has none.
    /// </summary>
    public void ReplacePlayerProgress(float newValue) {
        var index = GameComponentsLookup.PlayerProgress;
        var component = (PlayerProgressComponent)CreateComponent(index, typeof(PlayerProgressComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerProgress() {
        RemoveComponent(GameComponentsLookup.PlayerProgress);
    }

    /// <summary>
    /// Reads the PlayerProgress listener list; check hasPlayerProgressListener first.
    /// </summary>
    public PlayerProgressListenerComponent playerProgressListener { get { return (PlayerProgressListenerComponent)GetComponent(GameComponentsLookup.PlayerProgressListener); } }
    public bool hasPlayerProgressListener { get { return HasComponent(GameComponentsLookup.PlayerProgressListener); } }

    public void AddPlayerProgressListener(System.Collections.Generic.List<IPlayerProgressListener> newValue) {
        var index = GameComponentsLookup.PlayerProgressListener;
        var component = (PlayerProgressListenerComponent)CreateComponent(index, typeof(PlayerProgressListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePlayerProgressListener(System.Collections.Generic.List<IPlayerProgressListener> newValue) {
        var index = GameComponentsLookup.PlayerProgressListener;
        var component = (PlayerProgressListenerComponent)CreateComponent(index, typeof(PlayerProgressListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerProgressListener() {
        RemoveComponent(GameComponentsLookup.PlayerProgressListener);
    }

    /// <summary>
    /// Appends a callback and re-attaches the list through Replace so observers see the change.
    /// </summary>
    public void AddPlayerProgressListener(IPlayerProgressListener value) {
        var list = hasPlayerProgressListener
            ? playerProgressListener.value
            : new System.Collections.Generic.List<IPlayerProgressListener>();
        list.Add(value);
        ReplacePlayerProgressListener(list);
    }

    /// <summary>
    /// Requires the component to exist; the first matching callback is dropped and the component is
    /// removed when the list empties under the default flag.
    /// </summary>
    public void RemovePlayerProgressListener(IPlayerProgressListener value, bool removeComponentWhenEmpty = true) {
        var list = playerProgressListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemovePlayerProgressListener();
        } else {
            ReplacePlayerProgressListener(list);
        }
    }

    /// <summary>
    /// Reads the PlayerShape component, whose Value is a PlayerShape.
    /// </summary>
    public PlayerShapeComponent playerShape { get { return (PlayerShapeComponent)GetComponent(GameComponentsLookup.PlayerShape); } }
    public bool hasPlayerShape { get { return HasComponent(GameComponentsLookup.PlayerShape); } }

    /// <summary>
    /// Attaches the shape; Entitas rejects this when the entity already has one.
    /// </summary>
    public void AddPlayerShape(PlayerShape newValue) {
        var index = GameComponentsLookup.PlayerShape;
        var component = (PlayerShapeComponent)CreateComponent(index, typeof(PlayerShapeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Changing shape goes through Replace, raising a replaced event on entities that already have
    /// a shape.
    /// </summary>
    public void ReplacePlayerShape(PlayerShape newValue) {
        var index = GameComponentsLookup.PlayerShape;
        var component = (PlayerShapeComponent)CreateComponent(index, typeof(PlayerShapeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerShape() {
        RemoveComponent(GameComponentsLookup.PlayerShape);
    }

    /// <summary>
    /// Reads the PlayerShape listener list; requires hasPlayerShapeListener.
    /// </summary>
    public PlayerShapeListenerComponent playerShapeListener { get { return (PlayerShapeListenerComponent)GetComponent(GameComponentsLookup.PlayerShapeListener); } }
    public bool hasPlayerShapeListener { get { return HasComponent(GameComponentsLookup.PlayerShapeListener); } }

    public void AddPlayerShapeListener(System.Collections.Generic.List<IPlayerShapeListener> newValue) {
        var index = GameComponentsLookup.PlayerShapeListener;
        var component = (PlayerShapeListenerComponent)CreateComponent(index, typeof(PlayerShapeListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePlayerShapeListener(System.Collections.Generic.List<IPlayerShapeListener> newValue) {
        var index = GameComponentsLookup.PlayerShapeListener;
        var component = (PlayerShapeListenerComponent)CreateComponent(index, typeof(PlayerShapeListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerShapeListener() {
        RemoveComponent(GameComponentsLookup.PlayerShapeListener);
    }

    /// <summary>
    /// The first registration creates the list; later calls extend the same stored list.
    /// </summary>
    public void AddPlayerShapeListener(IPlayerShapeListener value) {
        var list = hasPlayerShapeListener
            ? playerShapeListener.value
            : new System.Collections.Generic.List<IPlayerShapeListener>();
        list.Add(value);
        ReplacePlayerShapeListener(list);
    }

    /// <summary>
    /// Example: with [s] and removeComponentWhenEmpty false, removing s leaves an empty list
    /// attached and hasPlayerShapeListener stays true.
    /// </summary>
    public void RemovePlayerShapeListener(IPlayerShapeListener value, bool removeComponentWhenEmpty = true) {
        var list = playerShapeListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemovePlayerShapeListener();
        } else {
            ReplacePlayerShapeListener(list);
        }
    }

    /// <summary>
    /// Reads the PlayerVelocity component, whose Value is a float.
    /// </summary>
    public PlayerVelocityComponent playerVelocity { get { return (PlayerVelocityComponent)GetComponent(GameComponentsLookup.PlayerVelocity); } }
    public bool hasPlayerVelocity { get { return HasComponent(GameComponentsLookup.PlayerVelocity); } }

    /// <summary>
    /// Stores the velocity as given, including zero or negative values.
    /// </summary>
    public void AddPlayerVelocity(float newValue) {
        var index = GameComponentsLookup.PlayerVelocity;
        var component = (PlayerVelocityComponent)CreateComponent(index, typeof(PlayerVelocityComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adjusting velocity uses Replace, which works with or without an existing component.
    /// </summary>
    public void ReplacePlayerVelocity(float newValue) {
        var index = GameComponentsLookup.PlayerVelocity;
        var component = (PlayerVelocityComponent)CreateComponent(index, typeof(PlayerVelocityComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerVelocity() {
        RemoveComponent(GameComponentsLookup.PlayerVelocity);
    }

    /// <summary>
    /// Shared Pooled flag instance, taken only when this index's component pool is empty.
    /// </summary>
    static readonly PooledComponent pooledComponent = new PooledComponent();

    public bool isPooled {
        get { return HasComponent(GameComponentsLookup.Pooled); }
        set {
            // Re-assigning the current pooled state is ignored, so Add and Remove only run on
            // actual transitions.
            if (value != isPooled) {
                var index = GameComponentsLookup.Pooled;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : pooledComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Reads the Position3 component, whose Value is a UnityEngine.Vector3.
    /// </summary>
    public Position3Component position3 { get { return (Position3Component)GetComponent(GameComponentsLookup.Position3); } }
    public bool hasPosition3 { get { return HasComponent(GameComponentsLookup.Position3); } }

    /// <summary>
    /// Vector3 is a struct, so the position is stored as a copy; changing the caller's vector
    /// afterwards does not move the entity.
    /// </summary>
    public void AddPosition3(UnityEngine.Vector3 newValue) {
        var index = GameComponentsLookup.Position3;
        var component = (Position3Component)CreateComponent(index, typeof(Position3Component));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Moving the entity means calling this with a new vector; editing the struct read from the
    /// getter only changes a local copy.
    /// </summary>
    public void ReplacePosition3(UnityEngine.Vector3 newValue) {
        var index = GameComponentsLookup.Position3;
        var component = (Position3Component)CreateComponent(index, typeof(Position3Component));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePosition3() {
        RemoveComponent(GameComponentsLookup.Position3);
    }

    /// <summary>
    /// Reads the Position3 listener list; check hasPosition3Listener first.
    /// </summary>
    public Position3ListenerComponent position3Listener { get { return (Position3ListenerComponent)GetComponent(GameComponentsLookup.Position3Listener); } }
    public bool hasPosition3Listener { get { return HasComponent(GameComponentsLookup.Position3Listener); } }

    public void AddPosition3Listener(System.Collections.Generic.List<IPosition3Listener> newValue) {
        var index = GameComponentsLookup.Position3Listener;
        var component = (Position3ListenerComponent)CreateComponent(index, typeof(Position3ListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePosition3Listener(System.Collections.Generic.List<IPosition3Listener> newValue) {
        var index = GameComponentsLookup.Position3Listener;
        var component = (Position3ListenerComponent)CreateComponent(index, typeof(Position3ListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePosition3Listener() {
        RemoveComponent(GameComponentsLookup.Position3Listener);
    }

    /// <summary>
    /// Creates the list on first registration and extends it afterwards, re-attaching it through
    /// Replace each time.
    /// </summary>
    public void AddPosition3Listener(IPosition3Listener value) {
        var list = hasPosition3Listener
            ? position3Listener.value
            : new System.Collections.Generic.List<IPosition3Listener>();
        list.Add(value);
        ReplacePosition3Listener(list);
    }

    /// <summary>
    /// Assumes the component is attached; only the first matching callback is removed before the
    /// count check.
    /// </summary>
    public void RemovePosition3Listener(IPosition3Listener value, bool removeComponentWhenEmpty = true) {
        var list = position3Listener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemovePosition3Listener();
        } else {
            ReplacePosition3Listener(list);
        }
    }

    /// <summary>
    /// Shared TopModal flag instance for the empty-pool case.
    /// </summary>
    static readonly TopModalComponent topModalComponent = new TopModalComponent();

    public bool isTopModal {
        get { return HasComponent(GameComponentsLookup.TopModal); }
        set {
            // Guard against redundant toggles; only a real change of TopModal state adds or
            // removes the flag.
            if (value != isTopModal) {
                var index = GameComponentsLookup.TopModal;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : topModalComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Reads the TopModal listener list; requires hasTopModalListener.
    /// </summary>
    public TopModalListenerComponent topModalListener { get { return (TopModalListenerComponent)GetComponent(GameComponentsLookup.TopModalListener); } }
    public bool hasTopModalListener { get { return HasComponent(GameComponentsLookup.TopModalListener); } }

    public void AddTopModalListener(System.Collections.Generic.List<ITopModalListener> newValue) {
        var index = GameComponentsLookup.TopModalListener;
        var component = (TopModalListenerComponent)CreateComponent(index, typeof(TopModalListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTopModalListener(System.Collections.Generic.List<ITopModalListener> newValue) {
        var index = GameComponentsLookup.TopModalListener;
        var component = (TopModalListenerComponent)CreateComponent(index, typeof(TopModalListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTopModalListener() {
        RemoveComponent(GameComponentsLookup.TopModalListener);
    }

    /// <summary>
    /// Appends a callback, creating the component when none exists, and re-attaches the list with
    /// Replace.
    /// </summary>
    public void AddTopModalListener(ITopModalListener value) {
        var list = hasTopModalListener
            ? topModalListener.value
            : new System.Collections.Generic.List<ITopModalListener>();
        list.Add(value);
        ReplaceTopModalListener(list);
    }

    /// <summary>
    /// With the default flag, removing the last callback detaches the component entirely.
    /// </summary>
    public void RemoveTopModalListener(ITopModalListener value, bool removeComponentWhenEmpty = true) {
        var list = topModalListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveTopModalListener();
        } else {
            ReplaceTopModalListener(list);
        }
    }

    /// <summary>
    /// Reads the callbacks registered for TopModal removal; check hasTopModalRemovedListener first.
    /// </summary>
    public TopModalRemovedListenerComponent topModalRemovedListener { get { return (TopModalRemovedListenerComponent)GetComponent(GameComponentsLookup.TopModalRemovedListener); } }
    public bool hasTopModalRemovedListener { get { return HasComponent(GameComponentsLookup.TopModalRemovedListener); } }

    public void AddTopModalRemovedListener(System.Collections.Generic.List<ITopModalRemovedListener> newValue) {
        var index = GameComponentsLookup.TopModalRemovedListener;
        var component = (TopModalRemovedListenerComponent)CreateComponent(index, typeof(TopModalRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTopModalRemovedListener(System.Collections.Generic.List<ITopModalRemovedListener> newValue) {
        var index = GameComponentsLookup.TopModalRemovedListener;
        var component = (TopModalRemovedListenerComponent)CreateComponent(index, typeof(TopModalRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTopModalRemovedListener() {
        RemoveComponent(GameComponentsLookup.TopModalRemovedListener);
    }

    /// <summary>
    /// Duplicate registrations are kept; each call appends one entry.
    /// </summary>
    public void AddTopModalRemovedListener(ITopModalRemovedListener value) {
        var list = hasTopModalRemovedListener
            ? topModalRemovedListener.value
            : new System.Collections.Generic.List<ITopModalRemovedListener>();
        list.Add(value);
        ReplaceTopModalRemovedListener(list);
    }

    /// <summary>
    /// Re-attaches the list even when the callback was not found, unless the list is empty and
    /// removeComponentWhenEmpty is true.
    /// </summary>
    public void RemoveTopModalRemovedListener(ITopModalRemovedListener value, bool removeComponentWhenEmpty = true) {
        var list = topModalRemovedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveTopModalRemovedListener();
        } else {
            ReplaceTopModalRemovedListener(list);
        }
    }

    /// <summary>
    /// Reads the View component, whose Value is an IView.
    /// </summary>
    public ViewComponent view { get { return (ViewComponent)GetComponent(GameComponentsLookup.View); } }
    public bool hasView { get { return HasComponent(GameComponentsLookup.View); } }

    /// <summary>
    /// Attaches the view as given; Entitas rejects this when a view is already present, so swapping
    /// views needs ReplaceView.
    /// </summary>
    public void AddView(IView newValue) {
        var index = GameComponentsLookup.View;
        var component = (ViewComponent)CreateComponent(index, typeof(ViewComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps the view, releasing the old component instance to the pool.
    /// </summary>
    public void ReplaceView(IView newValue) {
        var index = GameComponentsLookup.View;
        var component = (ViewComponent)CreateComponent(index, typeof(ViewComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches the View component; the component must be present for Entitas to accept the
    /// removal.
    /// </summary>
    public void RemoveView() {
        RemoveComponent(GameComponentsLookup.View);
    }
}

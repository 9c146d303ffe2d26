/// <summary>
/// Typed accessors over one game-state entity's components, each addressed by its index in
/// GameStateComponentsLookup. Value components (map segment index, highscore, retries, score, tick)
/// get Add, Replace and Remove methods: each takes an instance from CreateComponent, sets its
/// field, then hands it to the base Entity. Flag components (pause, round started, start round)
/// appear as bool properties that add or remove a component with no data. Each listener component
/// wraps one List per listener kind. The single-listener Add and Remove overloads change that list
/// in place and then Replace the component so change events fire.
/// </summary>
public sealed class GameStateEntity : Entitas.Entity {

    /// <summary>
    /// Casts whatever component sits at the lookup index; read it only after
    /// hasAnyCurrentMapSegmentIndexListener is true.
    /// </summary>
    public AnyCurrentMapSegmentIndexListenerComponent anyCurrentMapSegmentIndexListener { get { return (AnyCurrentMapSegmentIndexListenerComponent)GetComponent(GameStateComponentsLookup.AnyCurrentMapSegmentIndexListener); } }
    public bool hasAnyCurrentMapSegmentIndexListener { get { return HasComponent(GameStateComponentsLookup.AnyCurrentMapSegmentIndexListener); } }

    /// <summary>
    /// Attaches newValue itself, not a copy, so later single-listener adds grow this same list;
    /// Entitas won't add a component the entity already has, so use Replace when it may exist.
    /// </summary>
    public void AddAnyCurrentMapSegmentIndexListener(System.Collections.Generic.List<IAnyCurrentMapSegmentIndexListener> newValue) {
        var index = GameStateComponentsLookup.AnyCurrentMapSegmentIndexListener;
        // CreateComponent may return a pooled instance that still holds an old value, which is why
        // value is always overwritten before the component is attached.
        var component = (AnyCurrentMapSegmentIndexListenerComponent)CreateComponent(index, typeof(AnyCurrentMapSegmentIndexListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not the component is present: it adds when absent, otherwise swaps in the
    /// fresh instance and raises a replace event that reactive systems observe.
    /// </summary>
    public void ReplaceAnyCurrentMapSegmentIndexListener(System.Collections.Generic.List<IAnyCurrentMapSegmentIndexListener> newValue) {
        var index = GameStateComponentsLookup.AnyCurrentMapSegmentIndexListener;
        var component = (AnyCurrentMapSegmentIndexListenerComponent)CreateComponent(index, typeof(AnyCurrentMapSegmentIndexListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyCurrentMapSegmentIndexListener() {
        RemoveComponent(GameStateComponentsLookup.AnyCurrentMapSegmentIndexListener);
    }

    /// <summary>
    /// Reuses the existing list when present, else starts an empty one, then replaces the component
    /// around that list. Example: with [a], adding b gives [a, b] in the same List object, and the
    /// replace still notifies observers although the list reference is unchanged. Duplicates aren't
    /// filtered: adding a again gives [a, b, a].
    /// </summary>
    public void AddAnyCurrentMapSegmentIndexListener(IAnyCurrentMapSegmentIndexListener value) {
        var list = hasAnyCurrentMapSegmentIndexListener
            ? anyCurrentMapSegmentIndexListener.value
            : new System.Collections.Generic.List<IAnyCurrentMapSegmentIndexListener>();
        list.Add(value);
        ReplaceAnyCurrentMapSegmentIndexListener(list);
    }

    /// <summary>
    /// The component must already be present, because its list is read with no has-check. Example:
    /// [a, a] minus a leaves [a], count 1, so the component is replaced; [a] minus a leaves count
    /// 0, so the component is removed unless removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveAnyCurrentMapSegmentIndexListener(IAnyCurrentMapSegmentIndexListener value, bool removeComponentWhenEmpty = true) {
        var list = anyCurrentMapSegmentIndexListener.value;
        // List.Remove drops only the first match and does nothing when the value is absent; the
        // replace below still runs in that case.
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyCurrentMapSegmentIndexListener();
        } else {
            ReplaceAnyCurrentMapSegmentIndexListener(list);
        }
    }

    /// <summary>
    /// Pause listeners live in their own list under a separate lookup index, apart from every other
    /// listener kind on this entity.
    /// </summary>
    public AnyGamePauseListenerComponent anyGamePauseListener { get { return (AnyGamePauseListenerComponent)GetComponent(GameStateComponentsLookup.AnyGamePauseListener); } }
    public bool hasAnyGamePauseListener { get { return HasComponent(GameStateComponentsLookup.AnyGamePauseListener); } }

    public void AddAnyGamePauseListener(System.Collections.Generic.List<IAnyGamePauseListener> newValue) {
        var index = GameStateComponentsLookup.AnyGamePauseListener;
        var component = (AnyGamePauseListenerComponent)CreateComponent(index, typeof(AnyGamePauseListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyGamePauseListener(System.Collections.Generic.List<IAnyGamePauseListener> newValue) {
        var index = GameStateComponentsLookup.AnyGamePauseListener;
        var component = (AnyGamePauseListenerComponent)CreateComponent(index, typeof(AnyGamePauseListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyGamePauseListener() {
        RemoveComponent(GameStateComponentsLookup.AnyGamePauseListener);
    }

    /// <summary>
    /// Since the list is shared by reference, code already holding anyGamePauseListener.value sees
    /// the new listener at once, before the replace event fires.
    /// </summary>
    public void AddAnyGamePauseListener(IAnyGamePauseListener value) {
        var list = hasAnyGamePauseListener
            ? anyGamePauseListener.value
            : new System.Collections.Generic.List<IAnyGamePauseListener>();
        list.Add(value);
        ReplaceAnyGamePauseListener(list);
    }

    /// <summary>
    /// With removeComponentWhenEmpty false an empty list stays attached, so hasAnyGamePauseListener
    /// remains true with zero listeners.
    /// </summary>
    public void RemoveAnyGamePauseListener(IAnyGamePauseListener value, bool removeComponentWhenEmpty = true) {
        var list = anyGamePauseListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyGamePauseListener();
        } else {
            ReplaceAnyGamePauseListener(list);
        }
    }

    /// <summary>
    /// Its entries never mix with those in anyGamePauseListener; each kind is added to and removed
    /// from its own list.
    /// </summary>
    public AnyGamePauseRemovedListenerComponent anyGamePauseRemovedListener { get { return (AnyGamePauseRemovedListenerComponent)GetComponent(GameStateComponentsLookup.AnyGamePauseRemovedListener); } }
    public bool hasAnyGamePauseRemovedListener { get { return HasComponent(GameStateComponentsLookup.AnyGamePauseRemovedListener); } }

    public void AddAnyGamePauseRemovedListener(System.Collections.Generic.List<IAnyGamePauseRemovedListener> newValue) {
        var index = GameStateComponentsLookup.AnyGamePauseRemovedListener;
        var component = (AnyGamePauseRemovedListenerComponent)CreateComponent(index, typeof(AnyGamePauseRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyGamePauseRemovedListener(System.Collections.Generic.List<IAnyGamePauseRemovedListener> newValue) {
        var index = GameStateComponentsLookup.AnyGamePauseRemovedListener;
        var component = (AnyGamePauseRemovedListenerComponent)CreateComponent(index, typeof(AnyGamePauseRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyGamePauseRemovedListener() {
        RemoveComponent(GameStateComponentsLookup.AnyGamePauseRemovedListener);
    }

    public void AddAnyGamePauseRemovedListener(IAnyGamePauseRemovedListener value) {
        var list = hasAnyGamePauseRemovedListener
            ? anyGamePauseRemovedListener.value
            : new System.Collections.Generic.List<IAnyGamePauseRemovedListener>();
        list.Add(value);
        ReplaceAnyGamePauseRemovedListener(list);
    }

    /// <summary>
    /// Removing the last listener detaches the whole component by default, so a later
    /// single-listener add starts from a fresh list.
    /// </summary>
    public void RemoveAnyGamePauseRemovedListener(IAnyGamePauseRemovedListener value, bool removeComponentWhenEmpty = true) {
        var list = anyGamePauseRemovedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyGamePauseRemovedListener();
        } else {
            ReplaceAnyGamePauseRemovedListener(list);
        }
    }

    /// <summary>
    /// Score listeners follow the same shared-list rule: the component wraps one List that every
    /// single-listener add and remove changes in place.
    /// </summary>
    public AnyScoreListenerComponent anyScoreListener { get { return (AnyScoreListenerComponent)GetComponent(GameStateComponentsLookup.AnyScoreListener); } }
    public bool hasAnyScoreListener { get { return HasComponent(GameStateComponentsLookup.AnyScoreListener); } }

    public void AddAnyScoreListener(System.Collections.Generic.List<IAnyScoreListener> newValue) {
        var index = GameStateComponentsLookup.AnyScoreListener;
        var component = (AnyScoreListenerComponent)CreateComponent(index, typeof(AnyScoreListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyScoreListener(System.Collections.Generic.List<IAnyScoreListener> newValue) {
        var index = GameStateComponentsLookup.AnyScoreListener;
        var component = (AnyScoreListenerComponent)CreateComponent(index, typeof(AnyScoreListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyScoreListener() {
        RemoveComponent(GameStateComponentsLookup.AnyScoreListener);
    }

    public void AddAnyScoreListener(IAnyScoreListener value) {
        var list = hasAnyScoreListener
            ? anyScoreListener.value
            : new System.Collections.Generic.List<IAnyScoreListener>();
        list.Add(value);
        ReplaceAnyScoreListener(list);
    }

    /// <summary>
    /// Example: listeners [x, y], removing y leaves [x] and the component is replaced; removing x
    /// next empties it and the component is removed.
    /// </summary>
    public void RemoveAnyScoreListener(IAnyScoreListener value, bool removeComponentWhenEmpty = true) {
        var list = anyScoreListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyScoreListener();
        } else {
            ReplaceAnyScoreListener(list);
        }
    }

    /// <summary>
    /// The start-round listener list is separate from the flag isStartRound toggles; adding a
    /// listener doesn't set the flag.
    /// </summary>
    public AnyStartRoundListenerComponent anyStartRoundListener { get { return (AnyStartRoundListenerComponent)GetComponent(GameStateComponentsLookup.AnyStartRoundListener); } }
    public bool hasAnyStartRoundListener { get { return HasComponent(GameStateComponentsLookup.AnyStartRoundListener); } }

    public void AddAnyStartRoundListener(System.Collections.Generic.List<IAnyStartRoundListener> newValue) {
        var index = GameStateComponentsLookup.AnyStartRoundListener;
        var component = (AnyStartRoundListenerComponent)CreateComponent(index, typeof(AnyStartRoundListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyStartRoundListener(System.Collections.Generic.List<IAnyStartRoundListener> newValue) {
        var index = GameStateComponentsLookup.AnyStartRoundListener;
        var component = (AnyStartRoundListenerComponent)CreateComponent(index, typeof(AnyStartRoundListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyStartRoundListener() {
        RemoveComponent(GameStateComponentsLookup.AnyStartRoundListener);
    }

    /// <summary>
    /// Each call raises a replace event, so adding three listeners one by one notifies observers
    /// three times.
    /// </summary>
    public void AddAnyStartRoundListener(IAnyStartRoundListener value) {
        var list = hasAnyStartRoundListener
            ? anyStartRoundListener.value
            : new System.Collections.Generic.List<IAnyStartRoundListener>();
        list.Add(value);
        ReplaceAnyStartRoundListener(list);
    }

    public void RemoveAnyStartRoundListener(IAnyStartRoundListener value, bool removeComponentWhenEmpty = true) {
        var list = anyStartRoundListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyStartRoundListener();
        } else {
            ReplaceAnyStartRoundListener(list);
        }
    }

    /// <summary>
    /// Holds a plain int in Value; no range check exists here, so any int, negative included, is
    /// stored as given.
    /// </summary>
    public CurrentMapSegmentIndexComponent currentMapSegmentIndex { get { return (CurrentMapSegmentIndexComponent)GetComponent(GameStateComponentsLookup.CurrentMapSegmentIndex); } }
    public bool hasCurrentMapSegmentIndex { get { return HasComponent(GameStateComponentsLookup.CurrentMapSegmentIndex); } }

    public void AddCurrentMapSegmentIndex(int newValue) {
        var index = GameStateComponentsLookup.CurrentMapSegmentIndex;
        var component = (CurrentMapSegmentIndexComponent)CreateComponent(index, typeof(CurrentMapSegmentIndexComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Even when newValue equals the current value a new instance is swapped in, so the replace
    /// event still fires.
    /// </summary>
    public void ReplaceCurrentMapSegmentIndex(int newValue) {
        var index = GameStateComponentsLookup.CurrentMapSegmentIndex;
        var component = (CurrentMapSegmentIndexComponent)CreateComponent(index, typeof(CurrentMapSegmentIndexComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCurrentMapSegmentIndex() {
        RemoveComponent(GameStateComponentsLookup.CurrentMapSegmentIndex);
    }

    /// <summary>
    /// Used as the flag component whenever the pool is empty, so several entities may hold this
    /// very instance at once.
    /// </summary>
    static readonly GamePauseComponent gamePauseComponent = new GamePauseComponent();

    public bool isGamePause {
        get { return HasComponent(GameStateComponentsLookup.GamePause); }
        set {
            // Acts only when the flag actually changes: setting true twice never attempts a second
            // AddComponent, and setting false on an unflagged entity never removes a missing
            // component.
            if (value != isGamePause) {
                var index = GameStateComponentsLookup.GamePause;
                if (value) {
                    // The component pool is where Entitas returns removed components; a pooled
                    // instance is preferred and the shared static one is the fallback.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : gamePauseComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Highscore is stored as its own int component, apart from score; nothing here compares or
    /// links the two.
    /// </summary>
    public HighscoreComponent highscore { get { return (HighscoreComponent)GetComponent(GameStateComponentsLookup.Highscore); } }
    public bool hasHighscore { get { return HasComponent(GameStateComponentsLookup.Highscore); } }

    public void AddHighscore(int newValue) {
        var index = GameStateComponentsLookup.Highscore;
        var component = (HighscoreComponent)CreateComponent(index, typeof(HighscoreComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace also adds when the entity lacks highscore, so updates can call it directly instead
    /// of checking hasHighscore first.
    /// </summary>
    public void ReplaceHighscore(int newValue) {
        var index = GameStateComponentsLookup.Highscore;
        var component = (HighscoreComponent)CreateComponent(index, typeof(HighscoreComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveHighscore() {
        RemoveComponent(GameStateComponentsLookup.Highscore);
    }

    /// <summary>
    /// Stores an int count in Value; the accessors don't change it, so any increment or decrement
    /// happens in the caller.
    /// </summary>
    public RetriesComponent retries { get { return (RetriesComponent)GetComponent(GameStateComponentsLookup.Retries); } }
    public bool hasRetries { get { return HasComponent(GameStateComponentsLookup.Retries); } }

    public void AddRetries(int newValue) {
        var index = GameStateComponentsLookup.Retries;
        var component = (RetriesComponent)CreateComponent(index, typeof(RetriesComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Example: retries at 2, ReplaceRetries(1) swaps in a new component holding 1 and fires one
    /// replace event.
    /// </summary>
    public void ReplaceRetries(int newValue) {
        var index = GameStateComponentsLookup.Retries;
        var component = (RetriesComponent)CreateComponent(index, typeof(RetriesComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRetries() {
        RemoveComponent(GameStateComponentsLookup.Retries);
    }

    /// <summary>
    /// Same shared-instance fallback as the pause flag, used only when no pooled RoundStarted
    /// component is available.
    /// </summary>
    static readonly RoundStartedComponent roundStartedComponent = new RoundStartedComponent();

    public bool isRoundStarted {
        get { return HasComponent(GameStateComponentsLookup.RoundStarted); }
        set {
            // Setting false removes the component, so systems matching on RoundStarted see the
            // entity leave their group.
            if (value != isRoundStarted) {
                var index = GameStateComponentsLookup.RoundStarted;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : roundStartedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Score is a plain int component; reading it requires hasScore to be true.
    /// </summary>
    public ScoreComponent score { get { return (ScoreComponent)GetComponent(GameStateComponentsLookup.Score); } }
    public bool hasScore { get { return HasComponent(GameStateComponentsLookup.Score); } }

    public void AddScore(int newValue) {
        var index = GameStateComponentsLookup.Score;
        var component = (ScoreComponent)CreateComponent(index, typeof(ScoreComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Prefer Replace for updates over Remove then Add, which would raise a removal and an addition
    /// instead of one replace.
    /// </summary>
    public void ReplaceScore(int newValue) {
        var index = GameStateComponentsLookup.Score;
        var component = (ScoreComponent)CreateComponent(index, typeof(ScoreComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveScore() {
        RemoveComponent(GameStateComponentsLookup.Score);
    }

    /// <summary>
    /// Shared fallback instance for the StartRound flag, taken only when the component pool is
    /// empty.
    /// </summary>
    static readonly StartRoundComponent startRoundComponent = new StartRoundComponent();

    public bool isStartRound {
        get { return HasComponent(GameStateComponentsLookup.StartRound); }
        set {
            // Skipping an unchanged value also means no add or remove event is raised for it.
            if (value != isStartRound) {
                var index = GameStateComponentsLookup.StartRound;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : startRoundComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Tick holds an int in Value, set only through the methods below.
    /// </summary>
    public TickComponent tick { get { return (TickComponent)GetComponent(GameStateComponentsLookup.Tick); } }
    public bool hasTick { get { return HasComponent(GameStateComponentsLookup.Tick); } }

    public void AddTick(int newValue) {
        var index = GameStateComponentsLookup.Tick;
        var component = (TickComponent)CreateComponent(index, typeof(TickComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Every call raises a replace event whether or not the tick value changed.
    /// </summary>
    public void ReplaceTick(int newValue) {
        var index = GameStateComponentsLookup.Tick;
        var component = (TickComponent)CreateComponent(index, typeof(TickComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing tick means the tick getter can no longer be read until AddTick or ReplaceTick runs
    /// again.
    /// </summary>
    public void RemoveTick() {
        RemoveComponent(GameStateComponentsLookup.Tick);
    }
}

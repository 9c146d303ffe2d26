/// <summary>
/// Gives one cached matcher per game-state component, each matching entities that have that single
/// component. On first read a property builds its matcher with AllOf on the lookup index, attaches
/// GameStateComponentsLookup.componentNames so it can show component names instead of bare indices,
/// and stores it in a static field. Later reads return that stored instance. The AllOf and AnyOf
/// helpers at the end forward to Entitas to build matchers over several components and cache
/// nothing.
/// </summary>
public sealed class GameStateMatcher {

    /// <summary>
    /// Null until AnyCurrentMapSegmentIndexListener is first read; afterwards it holds the one
    /// instance every caller receives.
    /// </summary>
    static Entitas.IMatcher<GameStateEntity> _matcherAnyCurrentMapSegmentIndexListener;

    public static Entitas.IMatcher<GameStateEntity> AnyCurrentMapSegmentIndexListener {
        get {
            // The null check makes construction happen once; every later read returns the
            // identical object, so comparing matchers by reference across reads holds.
            if (_matcherAnyCurrentMapSegmentIndexListener == null) {
                // AllOf returns an interface; the cast to the concrete Matcher is what exposes
                // componentNames for setting.
                var matcher = (Entitas.Matcher<GameStateEntity>)Entitas.Matcher<GameStateEntity>.AllOf(GameStateComponentsLookup.AnyCurrentMapSegmentIndexListener);
                matcher.componentNames = GameStateComponentsLookup.componentNames;
                _matcherAnyCurrentMapSegmentIndexListener = matcher;
            }

            return _matcherAnyCurrentMapSegmentIndexListener;
        }
    }

    /// <summary>
    /// Cache for the pause-listener matcher, filled on first read like the others.
    /// </summary>
    static Entitas.IMatcher<GameStateEntity> _matcherAnyGamePauseListener;

    public static Entitas.IMatcher<GameStateEntity> AnyGamePauseListener {
        get {
            if (_matcherAnyGamePauseListener == null) {
                var matcher = (Entitas.Matcher<GameStateEntity>)Entitas.Matcher<GameStateEntity>.AllOf(GameStateComponentsLookup.AnyGamePauseListener);
                matcher.componentNames = GameStateComponentsLookup.componentNames;
                _matcherAnyGamePauseListener = matcher;
            }

            return _matcherAnyGamePauseListener;
        }
    }

    static Entitas.IMatcher<GameStateEntity> _matcherAnyGamePauseRemovedListener;

    public static Entitas.IMatcher<GameStateEntity> AnyGamePauseRemovedListener {
        get {
            // Built on first read only; the stored matcher covers just the single
            // AnyGamePauseRemovedListener index.
            if (_matcherAnyGamePauseRemovedListener == null) {
                var matcher = (Entitas.Matcher<GameStateEntity>)Entitas.Matcher<GameStateEntity>.AllOf(GameStateComponentsLookup.AnyGamePauseRemovedListener);
                matcher.componentNames = GameStateComponentsLookup.componentNames;
                _matcherAnyGamePauseRemovedListener = matcher;
            }

            return _matcherAnyGamePauseRemovedListener;
        }
    }

    static Entitas.IMatcher<GameStateEntity> _matcherAnyScoreListener;

    public static Entitas.IMatcher<GameStateEntity> AnyScoreListener {
        get {
            // Same lazy pattern: build once, attach names, store, then return the stored instance.
            if (_matcherAnyScoreListener == null) {
                var matcher = (Entitas.Matcher<GameStateEntity>)Entitas.Matcher<GameStateEntity>.AllOf(GameStateComponentsLookup.AnyScoreListener);
                matcher.componentNames = GameStateComponentsLookup.componentNames;
                _matcherAnyScoreListener = matcher;
            }

            return _matcherAnyScoreListener;
        }
    }

    static Entitas.IMatcher<GameStateEntity> _matcherAnyStartRoundListener;

    public static Entitas.IMatcher<GameStateEntity> AnyStartRoundListener {
        get {
            if (_matcherAnyStartRoundListener == null) {
                var matcher = (Entitas.Matcher<GameStateEntity>)Entitas.Matcher<GameStateEntity>.AllOf(GameStateComponentsLookup.AnyStartRoundListener);
                matcher.componentNames = GameStateComponentsLookup.componentNames;
                _matcherAnyStartRoundListener = matcher;
            }

            return _matcherAnyStartRoundListener;
        }
    }

    static Entitas.IMatcher<GameStateEntity> _matcherCurrentMapSegmentIndex;

    public static Entitas.IMatcher<GameStateEntity> CurrentMapSegmentIndex {
        get {
            // Matches any entity that has a map segment index, whatever its value.
            if (_matcherCurrentMapSegmentIndex == null) {
                var matcher = (Entitas.Matcher<GameStateEntity>)Entitas.Matcher<GameStateEntity>.AllOf(GameStateComponentsLookup.CurrentMapSegmentIndex);
                matcher.componentNames = GameStateComponentsLookup.componentNames;
                _matcherCurrentMapSegmentIndex = matcher;
            }

            return _matcherCurrentMapSegmentIndex;
        }
    }

    static Entitas.IMatcher<GameStateEntity> _matcherGamePause;

    public static Entitas.IMatcher<GameStateEntity> GamePause {
        get {
            // Matches entities whose isGamePause flag is true, since the flag is represented by
            // the component being present.
            if (_matcherGamePause == null) {
                var matcher = (Entitas.Matcher<GameStateEntity>)Entitas.Matcher<GameStateEntity>.AllOf(GameStateComponentsLookup.GamePause);
                matcher.componentNames = GameStateComponentsLookup.componentNames;
                _matcherGamePause = matcher;
            }

            return _matcherGamePause;
        }
    }

    static Entitas.IMatcher<GameStateEntity> _matcherHighscore;

    public static Entitas.IMatcher<GameStateEntity> Highscore {
        get {
            // Matches on the presence of highscore only; the stored int plays no part in matching.
            if (_matcherHighscore == null) {
                var matcher = (Entitas.Matcher<GameStateEntity>)Entitas.Matcher<GameStateEntity>.AllOf(GameStateComponentsLookup.Highscore);
                matcher.componentNames = GameStateComponentsLookup.componentNames;
                _matcherHighscore = matcher;
            }

            return _matcherHighscore;
        }
    }

    static Entitas.IMatcher<GameStateEntity> _matcherRetries;

    public static Entitas.IMatcher<GameStateEntity> Retries {
        get {
            // Matches entities carrying a retries component, whatever count it holds.
            if (_matcherRetries == null) {
                var matcher = (Entitas.Matcher<GameStateEntity>)Entitas.Matcher<GameStateEntity>.AllOf(GameStateComponentsLookup.Retries);
                matcher.componentNames = GameStateComponentsLookup.componentNames;
                _matcherRetries = matcher;
            }

            return _matcherRetries;
        }
    }

    static Entitas.IMatcher<GameStateEntity> _matcherRoundStarted;

    public static Entitas.IMatcher<GameStateEntity> RoundStarted {
        get {
            // Matches entities with the RoundStarted flag set.
            if (_matcherRoundStarted == null) {
                var matcher = (Entitas.Matcher<GameStateEntity>)Entitas.Matcher<GameStateEntity>.AllOf(GameStateComponentsLookup.RoundStarted);
                matcher.componentNames = GameStateComponentsLookup.componentNames;
                _matcherRoundStarted = matcher;
            }

            return _matcherRoundStarted;
        }
    }

    static Entitas.IMatcher<GameStateEntity> _matcherScore;

    public static Entitas.IMatcher<GameStateEntity> Score {
        get {
            // Matches entities that have a score component.
            if (_matcherScore == null) {
                var matcher = (Entitas.Matcher<GameStateEntity>)Entitas.Matcher<GameStateEntity>.AllOf(GameStateComponentsLookup.Score);
                matcher.componentNames = GameStateComponentsLookup.componentNames;
                _matcherScore = matcher;
            }

            return _matcherScore;
        }
    }

    static Entitas.IMatcher<GameStateEntity> _matcherStartRound;

    public static Entitas.IMatcher<GameStateEntity> StartRound {
        get {
            // Matches entities with the StartRound flag set.
            if (_matcherStartRound == null) {
                var matcher = (Entitas.Matcher<GameStateEntity>)Entitas.Matcher<GameStateEntity>.AllOf(GameStateComponentsLookup.StartRound);
                matcher.componentNames = GameStateComponentsLookup.componentNames;
                _matcherStartRound = matcher;
            }

            return _matcherStartRound;
        }
    }

    static Entitas.IMatcher<GameStateEntity> _matcherTick;

    public static Entitas.IMatcher<GameStateEntity> Tick {
        get {
            // Matches entities that have a tick component.
            if (_matcherTick == null) {
                var matcher = (Entitas.Matcher<GameStateEntity>)Entitas.Matcher<GameStateEntity>.AllOf(GameStateComponentsLookup.Tick);
                matcher.componentNames = GameStateComponentsLookup.componentNames;
                _matcherTick = matcher;
            }

            return _matcherTick;
        }
    }
    /// <summary>
    /// Requires every listed index; e.g. AllOf(GameStateComponentsLookup.Score,
    /// GameStateComponentsLookup.Tick) matches only entities with both. Each call builds a new
    /// matcher, and unlike the cached properties no componentNames are attached here.
    /// </summary>
    public static Entitas.IAllOfMatcher<GameStateEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<GameStateEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines existing matchers, e.g. AllOf(GameStateMatcher.Score, GameStateMatcher.Tick), into
    /// a new matcher requiring all of them.
    /// </summary>
    public static Entitas.IAllOfMatcher<GameStateEntity> AllOf(params Entitas.IMatcher<GameStateEntity>[] matchers) {
        return Entitas.Matcher<GameStateEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Matches entities having at least one listed component; e.g. the StartRound and RoundStarted
    /// indices together match an entity with either flag set.
    /// </summary>
    public static Entitas.IAnyOfMatcher<GameStateEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<GameStateEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Matcher-based form of AnyOf, e.g. AnyOf(GameStateMatcher.GamePause,
    /// GameStateMatcher.StartRound); a new matcher is built on every call.
    /// </summary>
    public static Entitas.IAnyOfMatcher<GameStateEntity> AnyOf(params Entitas.IMatcher<GameStateEntity>[] matchers) {
        return Entitas.Matcher<GameStateEntity>.AnyOf(matchers);
    }
}

/// <summary>
/// Groups the game-state context's cleanup steps so they run together in the cleanup phase.
/// </summary>
public sealed class GameStateCleanupSystems : Feature {

    public GameStateCleanupSystems(Contexts contexts) {
        Add(new RemoveStartRoundGameStateSystem(contexts));
    }
}

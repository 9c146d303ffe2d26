/*
 * Puts the game's systems into one feature in a fixed order: modal handling, round start, ticking,
 * map and player logic, highscore, pause, then state events.
 */
using Entitas;

public sealed class GameSystems : Feature
{
  public GameSystems(Contexts contexts)
  {
    // Game mechanics
    Add(new ModalSystem(contexts));

    Add(new StartRoundSystem(contexts));

    Add(new TickSystem(contexts));
    Add(new MapSegmentFeature(contexts));
    Add(new PlayerFeature(contexts));

    // Highscore
    Add(new HighscoreUserDataSystem(contexts));
    Add(new HighscoreSystem(contexts));

    // pause
    Add(new GamePauseSystem(contexts));

    // state event stuff
    Add(new GameStateEventSystems(contexts));
  }
}

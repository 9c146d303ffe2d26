/*
 * Wraps the game-state cleanup systems in a single feature that can be added and initialized as
 * one unit.
 */
using Entitas;

public sealed class GameAfterEventsSystems : Feature
{
  public GameAfterEventsSystems(Contexts contexts)
  {
    Add(new GameStateCleanupSystems(contexts));
  }
}

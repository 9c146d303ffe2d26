/*
 * Creates the game canvas entity with its view, then builds the game and after-events features and
 * registers each with its own app barrier. Initialize runs both features' setup and only then
 * raises the app's game-initialized flag.
 */
using UnityEngine;

public class GameController
{
  readonly Contexts _contexts;
  readonly GameSystems _gameSystems;
  readonly GameAfterEventsSystems _gameAfterEventsSystems;

  public GameController(Contexts contexts, IView gameCanvas)
  {
    _contexts = contexts;

    // create the game canvas
    var gameCanvasEntity = contexts.game.CreateEntity();
    gameCanvasEntity.isGameCanvas = true;
    gameCanvasEntity.AddView(gameCanvas);

    // Adding a feature to a barrier does not initialize it; that waits for Initialize.
    _gameSystems = new GameSystems(contexts);
    contexts.app.appSystemsViewBarrier.Value.Add(_gameSystems);

    _gameAfterEventsSystems = new GameAfterEventsSystems(contexts);
    contexts.app.appSystemsAfterEventsBarrier.Value.Add(_gameAfterEventsSystems);
  }

  public void Initialize()
  {
    _gameSystems.Initialize();
    _gameAfterEventsSystems.Initialize();
    _contexts.app.isGameInitialized = true;
  }

  public void Execute()
  {

  }
}

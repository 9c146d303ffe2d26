/// <summary>
/// The view shown during a round: the road label names the current map segment's index.
/// </summary>
public class GameUiView : UnityView, IAnyCurrentMapSegmentIndexListener
{
    public UiLabel RoadLabel;

    private GameStateEntity _gameStateListener;

    /// <summary>
    /// The view opens with the round, whose start has already set the index by the time it links.
    /// </summary>
    public override void Link(Contexts contexts, GameEntity entity)
    {
        base.Link(contexts, entity);
        OnAnyCurrentMapSegmentIndex(null, contexts.gameState.currentMapSegmentIndex.Value);
        // The listener lives on a game-state entity, since the linked entity is in the game context.
        _gameStateListener = contexts.gameState.CreateEntity();
        _gameStateListener.AddAnyCurrentMapSegmentIndexListener(this);
    }

    public void OnAnyCurrentMapSegmentIndex(GameStateEntity entity, int value) =>
        RoadLabel.Text = Contexts.sharedInstance.app.localization.value.GameUiRoadLabel(value.ToString());

    public override void OnDestroyed(GameEntity entity)
    {
        base.OnDestroyed(entity);
        _gameStateListener.Destroy();
    }
}

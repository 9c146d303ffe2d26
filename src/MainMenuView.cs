/// <summary>
/// The main menu: the highscore, the play button that starts a round and the settings button.
/// </summary>
public class MainMenuView : UnityView
{
    public UiLabel Highscore;
    public UiButton PlayButton;
    public UiImageButton SettingsButton;

    void Awake()
    {
        PlayButton.AddClickListener(Play);
        SettingsButton.AddClickListener(button => Contexts.sharedInstance.CreateGameCanvasView(Res.SettingsScreen));
    }

    public override void Link(Contexts contexts, GameEntity entity)
    {
        base.Link(contexts, entity);
        // The menu is pooled, so the highscore is read each time it is taken from its pool.
        Highscore.Text = contexts.app.localization.value.MainMenuHighscore(contexts.gameState.highscore.Value.ToString());
    }

    /// <summary>
    /// Closing the menu lets ModalSystem pop it; the game UI opens beside the round.
    /// </summary>
    void Play(UiButton button)
    {
        var contexts = Contexts.sharedInstance;
        contexts.gameState.isStartRound = true;
        _linkedEntity.isDestroyed = true;
        contexts.CreateGameCanvasView(Res.GameUi);
    }
}

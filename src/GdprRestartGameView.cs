/// <summary>
/// Empty view type; any behaviour comes from the inherited UnityView.
/// </summary>
public class GdprRestartGameView : UnityView
{
}

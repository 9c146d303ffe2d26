/// <summary>
/// Resource names as string constants for popups, screens, game UI, coins, obstacles, shape
/// shifters and the player, and each value equals its constant's name. IAssetCache.Load takes a
/// string name, so these fit there. Because they are plain strings, a typo in a value is not caught
/// when compiling.
/// </summary>
public static class Res
{
    public const string GdprOptOutPopup = "GdprOptOutPopup";
	public const string GdprPopup = "GdprPopup";
    public const string AsyncLoading = "AsyncLoading";
	public const string ContinuePopup = "ContinuePopup";
    public const string GameUi = "GameUi";
    public const string MainMenu = "MainMenu";
	
    public const string Coin = "Coin";
    
    public const string CubeObstacle = "CubeObstacle";
    public const string SphereObstacle = "SphereObstacle";
    public const string TriangleObstacle = "TriangleObstacle";
    
    public const string CubeShapeShifter = "CubeShapeShifter";
    public const string SphereShapeShifter = "SphereShapeShifter";
	public const string TriangleShifter = "TriangleShifter";
	
    public const string Player = "Player";
    public const string GdprOptOutConfirmationScreen = "GdprOptOutConfirmationScreen";
	public const string GdprRestartGame = "GdprRestartGame";
    public const string SettingsScreen = "SettingsScreen";
    public const string SplashScreen = "SplashScreen";
}

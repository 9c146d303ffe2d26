using Entitas;
using UnityEngine;

/// <summary>
/// Keeps the app's SafeArea as the insets in pixels between the screen edges and Screen.safeArea,
/// replacing it only when they change.
/// </summary>
public sealed class SafeAreaSystem : IInitializeSystem, IExecuteSystem
{
    private readonly Contexts _contexts;

    public SafeAreaSystem(Contexts contexts) => _contexts = contexts;

    public void Initialize()
    {
        Rect safeArea = Screen.safeArea;
        _contexts.app.SetSafeArea(Top(safeArea), Bottom(safeArea), Left(safeArea), Right(safeArea));
    }

    public void Execute()
    {
        Rect safeArea = Screen.safeArea;
        int top = Top(safeArea);
        int bottom = Bottom(safeArea);
        int left = Left(safeArea);
        int right = Right(safeArea);

        var current = _contexts.app.safeArea;
        if (current.Top != top || current.Bottom != bottom || current.Left != left || current.Right != right)
        {
            _contexts.app.ReplaceSafeArea(top, bottom, left, right);
        }
    }

    // Unity's safe area starts at the bottom left corner of the screen.
    private static int Top(Rect safeArea) => (int) (Screen.height - (safeArea.y + safeArea.height));
    private static int Bottom(Rect safeArea) => (int) safeArea.y;
    private static int Left(Rect safeArea) => (int) safeArea.x;
    private static int Right(Rect safeArea) => (int) (Screen.width - (safeArea.x + safeArea.width));
}

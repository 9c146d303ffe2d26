/// <summary>
/// The three player shapes; Res has obstacle and shifter names for each.
/// </summary>
public enum PlayerShape
{
    Sphere,
    Cube,
    Triangle
}

/// <summary>
/// Impact strength levels, from None through Light and Medium to Heavy.
/// </summary>
public enum ImpactFeedback
{
    None,
    Light,
    Medium,
    Heavy
}

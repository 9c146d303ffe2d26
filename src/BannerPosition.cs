/// <summary>
/// Where an ad banner sits on screen, Top or Bottom; IServiceConfig holds one.
/// </summary>
public enum BannerPosition
{
    Top,
    Bottom
}

/// <summary>
/// Creates the shared IAP service with the no-ads product as its single product.
/// </summary>
public static class GameServices
{
  public static void Initialize(Contexts contexts)
  {
    IapService.Instance = new IapService(
      contexts,
      new IIapProduct[]
      {
        new NoAdsIapProduct()
      });
  }
}

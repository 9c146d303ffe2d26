using UnityEngine.Purchasing;

/// <summary>
/// The no-ads purchase: a non-consumable whose activation disables ads for the app.
/// </summary>
public sealed class NoAdsIapProduct : IIapProduct
{
    public string Id => "no_ads";

    public ProductType Type => ProductType.NonConsumable;

    public void Activate() => Contexts.sharedInstance.app.isAdsDisabled = true;
}

/*
 * In-app product contract: an id, a Unity Purchasing ProductType, and Activate.
 */
using UnityEngine.Purchasing;

public interface IIapProduct
{
    string Id { get; }
    ProductType Type { get; }
    void Activate();
}

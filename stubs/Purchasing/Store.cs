// Stand-in for Unity IAP (the app store): the store answers unpaid. It sells the products the
// builder registered, initializes at once, and fails every purchase with PaymentDeclined unless a
// test has called FakeStore.ApproveNextPurchase(). Answers come synchronously, on the caller's thread.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public class StandardPurchasingModule
    {
        private static readonly StandardPurchasingModule TheModule = new StandardPurchasingModule();

        private StandardPurchasingModule()
        {
        }

        public static StandardPurchasingModule Instance() => TheModule;
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        private ConfigurationBuilder()
        {
        }

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        /// <summary>
        /// The type argument is dropped, because ProductDefinition here has no type, while Unity
        /// IAP's definition keeps the type it was given.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id, id));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (builder.products.Count == 0)
            {
                Debug.Log("Store: initialization failed, no products");
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }

            var products = builder.products.Select(d => new Product(d)).ToArray();
            Debug.Log("Store: initialized with " + string.Join(", ", products.Select(p => p.definition.id)));
            listener.OnInitialized(new StoreController(listener, new ProductCollection(products)), new ExtensionProvider());
        }
    }

    internal sealed class StoreController : IStoreController
    {
        private readonly IStoreListener _listener;

        internal StoreController(IStoreListener listener, ProductCollection products)
        {
            _listener = listener;
            this.products = products;
        }

        public ProductCollection products { get; }

        public void InitiatePurchase(Product product)
        {
            if (FakeStore.TakeApproval())
            {
                product.SetReceipt(Guid.NewGuid().ToString("N"));
                Debug.Log($"Store: purchase of {product.definition.id} approved by the test");
                // The returned result is ignored, whereas Unity IAP finishes the transaction on
                // Complete and delivers a Pending one again later.
                _listener.ProcessPurchase(new PurchaseEventArgs(product));
            }
            else
            {
                Debug.Log($"Store: purchase of {product.definition.id} not paid");
                _listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }

    internal sealed class ExtensionProvider : IExtensionProvider
    {
        private readonly IStoreExtension[] _extensions = { new AppleExtensions() };

        public T GetExtension<T>() where T : IStoreExtension => _extensions.OfType<T>().FirstOrDefault();
    }

    internal sealed class AppleExtensions : IAppleExtensions
    {
        /// <summary>Nothing was ever bought, so the restore succeeds and restores nothing.</summary>
        public void RestoreTransactions(Action<bool> callback) => callback(true);
    }
}

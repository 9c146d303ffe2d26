// Stand-in for Unity IAP (the app store): the products on sale. The store has no price list, so
// every product is listed at 0 USD.
using System.Linq;

namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        internal ProductDefinition(string id, string storeSpecificId)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
        }

        public string id { get; }
        public string storeSpecificId { get; }
    }

    public class ProductMetadata
    {
        public string isoCurrencyCode => "USD";
        public decimal localizedPrice => 0m;
    }

    public class Product
    {
        internal Product(ProductDefinition definition) => this.definition = definition;

        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; } = new ProductMetadata();
        public bool availableToPurchase => true;
        public string receipt { get; private set; }

        /// <summary>The receipt of an approved purchase, in the store's unified JSON form.</summary>
        internal void SetReceipt(string transactionId)
        {
            receipt = "{\"Store\":\"StandInStore\",\"TransactionID\":\"" + transactionId + "\",\"Payload\":\"\"}";
        }
    }

    public class ProductCollection
    {
        internal ProductCollection(Product[] products) => all = products;

        public Product[] all { get; }

        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct) => this.purchasedProduct = purchasedProduct;

        public Product purchasedProduct { get; }
    }
}

// Stand-in for the store (UnityEngine.Purchasing): only what PurchaseManager and PurchaseGame call.
// It answers unpaid: every purchase fails and no product has a receipt, unless a test's own call
// sets UnityPurchasing.PaymentsSucceed; then a purchase completes through the listener's
// ProcessPurchase and a non-consumable keeps its receipt.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }

    public enum PurchaseProcessingResult { Complete }

    public enum PurchaseFailureReason { PaymentDeclined }

    public class ProductDefinition
    {
        public readonly string id;
        public readonly ProductType type;

        internal ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }
    }

    public class Product
    {
        public readonly ProductDefinition definition;

        internal Product(ProductDefinition definition) { this.definition = definition; }

        public bool hasReceipt { get { return UnityPurchasing.receipts.Contains(definition.id); } }
    }

    public class PurchaseEventArgs
    {
        public readonly Product purchasedProduct;

        internal PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();

        public Product WithID(string id) { return all.Find(product => product.definition.id == id); }
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            definitions.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        internal static readonly HashSet<string> receipts = new HashSet<string>();

        /// <summary>False, the store's answer: only a test sets it.</summary>
        public static bool PaymentsSucceed { get; set; }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var controller = new StoreController(listener);
            foreach (ProductDefinition definition in builder.definitions) controller.products.all.Add(new Product(definition));
            // OnInitialized runs before Initialize returns, so the listener has its controller
            // during the same call. Unity IAP initialises asynchronously and calls back later.
            listener.OnInitialized(controller);
        }

        internal static void Reset()
        {
            receipts.Clear();
            PaymentsSucceed = false;
        }

        class StoreController : IStoreController
        {
            readonly IStoreListener listener;

            public StoreController(IStoreListener listener) { this.listener = listener; }

            public ProductCollection products { get; } = new ProductCollection();

            public void InitiatePurchase(Product product)
            {
                if (!PaymentsSucceed)
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                if (product.definition.type == ProductType.NonConsumable) receipts.Add(product.definition.id);
                // The value ProcessPurchase returns is dropped here. Unity IAP keeps a purchase
                // pending when the listener returns Pending.
                listener.ProcessPurchase(new PurchaseEventArgs(product));
            }
        }
    }
}

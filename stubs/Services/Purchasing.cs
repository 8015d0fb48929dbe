// Stand-in for the in-app billing service (namespace UnityEngine.Purchasing): a store on this machine
// with a small product catalogue. It answers UNPAID: every purchase ends in OnPurchaseFailed with
// PaymentDeclined. Only a test may flip StandInStore.Paid to true; then a purchase is processed.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    /// <summary>
    /// Configured product ids are matched against the StandInStore catalogue, and initialization
    /// fails unless at least one of them is found; otherwise one Controller serves as both
    /// controller and extension provider. Its purchases fail for a null or unlisted product and are
    /// declined while Paid is false; otherwise each gets a fresh transaction ID before it reaches
    /// ProcessPurchase.
    /// </summary>
    public enum ProductType { Consumable, NonConsumable, Subscription }

    public enum FakeStoreUIMode { Default, StandardUser, DeveloperUser }

    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid,
        UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown
    }

    public enum PurchaseProcessingResult { Complete, Pending }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider { }

    public interface IStoreConfiguration { }

    public interface IMicrosoftConfiguration : IStoreConfiguration
    {
        bool useMockBillingSystem { get; set; }
    }

    /// <summary>The store of this machine: its product catalogue and the test-only pay switch.</summary>
    public static class StandInStore
    {
        /// <summary>TEST ONLY. false (default): every purchase is declined, nothing is paid.
        /// true: a purchase is paid and handed to ProcessPurchase. The game and the host never set it.</summary>
        public static bool Paid = false;

        /// <summary>Products the store sells: id -> (title, price as shown to the player).</summary>
        public static readonly Dictionary<string, KeyValuePair<string, string>> Catalogue =
            new Dictionary<string, KeyValuePair<string, string>>
            {
                { "kl.adfree.continue.v1", new KeyValuePair<string, string>("Remove all ads", "$2.99") },
                { "kl.adfree.banner_insert.v1", new KeyValuePair<string, string>("Remove banner and interstitial ads", "$1.99") },
            };
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }
        public string id { get; private set; }
        public ProductType type { get; private set; }
    }

    public class ProductMetadata
    {
        public ProductMetadata(string localizedPriceString, string localizedTitle)
        {
            this.localizedPriceString = localizedPriceString;
            this.localizedTitle = localizedTitle;
        }
        public string localizedPriceString { get; private set; }
        public string localizedTitle { get; private set; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition, ProductMetadata metadata, bool availableToPurchase)
        {
            this.definition = definition;
            this.metadata = metadata;
            this.availableToPurchase = availableToPurchase;
        }
        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }
        public bool availableToPurchase { get; private set; }
        public string transactionID { get; internal set; }
    }

    public class ProductCollection
    {
        private readonly List<Product> list;
        internal ProductCollection(List<Product> list) { this.list = list; }
        public Product[] all { get { return list.ToArray(); } }
        public Product WithID(string id) { return list.Find(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
        public Product purchasedProduct { get; private set; }
    }

    public class StandardPurchasingModule
    {
        private static StandardPurchasingModule instance;
        public static StandardPurchasingModule Instance()
        {
            if (instance == null) instance = new StandardPurchasingModule();
            return instance;
        }
        /// <summary>
        /// Nothing reads this mode, so no fake store dialog ever appears, unlike Unity IAP, whose
        /// fake store shows one in its non-default modes.
        /// </summary>
        public FakeStoreUIMode useFakeStoreUIMode { get; set; }
    }

    public class ConfigurationBuilder
    {
        private class MicrosoftConfiguration : IMicrosoftConfiguration
        {
            public bool useMockBillingSystem { get; set; }
        }

        private readonly MicrosoftConfiguration microsoft = new MicrosoftConfiguration();
        internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

        private ConfigurationBuilder(StandardPurchasingModule module) { }

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder(module);
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            definitions.RemoveAll(d => d.id == id);
            definitions.Add(new ProductDefinition(id, type));
            return this;
        }

        public T Configure<T>() where T : IStoreConfiguration
        {
            if (microsoft is T) return (T)(object)microsoft;
            throw new ArgumentException("No configuration " + typeof(T).Name + " in this store");
        }
    }

    public static class UnityPurchasing
    {
        private class Controller : IStoreController, IExtensionProvider
        {
            private readonly IStoreListener listener;
            internal Controller(IStoreListener listener, ProductCollection products)
            {
                this.listener = listener;
                this.products = products;
            }
            public ProductCollection products { get; private set; }

            public void InitiatePurchase(Product product)
            {
                if (product == null || !product.availableToPurchase)
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
                    return;
                }
                if (!StandInStore.Paid)
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                product.transactionID = Guid.NewGuid().ToString("N");
                // The returned PurchaseProcessingResult is dropped, so Pending changes nothing
                // here, unlike Unity IAP, where a pending purchase stays open and is delivered
                // again until it is confirmed.
                listener.ProcessPurchase(new PurchaseEventArgs(product));
            }
        }

        /// <summary>Looks the configured products up in the catalogue and answers the listener at once.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var list = new List<Product>();
            foreach (var d in builder.definitions)
            {
                KeyValuePair<string, string> entry;
                bool known = StandInStore.Catalogue.TryGetValue(d.id, out entry);
                var metadata = known ? new ProductMetadata(entry.Value, entry.Key) : new ProductMetadata(string.Empty, string.Empty);
                list.Add(new Product(d, metadata, known));
            }
            if (!list.Exists(p => p.availableToPurchase))
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            var controller = new Controller(listener, new ProductCollection(list));
            listener.OnInitialized(controller, controller);
        }
    }
}

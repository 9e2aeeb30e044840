// Stand-in for Unity IAP setup (UnityEngine.Purchasing): a billing service that initializes with the configured products and answers every purchase unpaid.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine.Purchasing
{
    public class StandardPurchasingModule
    {
        private static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

        public static StandardPurchasingModule Instance() => instance;

        public FakeStoreUIMode useFakeStoreUIMode { get; set; }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> Products = new List<ProductDefinition>();

        private ConfigurationBuilder()
        {
        }

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            Products.RemoveAll(p => p.id == id);
            Products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        // Answers on the next frame: OnInitialized with one product per configured id (the fake store's
        // "$0.01" price), or OnInitializeFailed(NoProductsAvailable) when none were configured.
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new BillingStore(listener, builder.Products);
            SdkNextFrame.Run(() =>
            {
                if (builder.Products.Count == 0)
                {
                    listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                }
                else
                {
                    listener.OnInitialized(store, store);
                }
            });
        }
    }

    // The store: no payment ever goes through, so each purchase fails with PaymentDeclined on the next frame,
    // unless a test called TestBilling.ApproveNextPurchase.
    internal class BillingStore : IStoreController, IExtensionProvider, IAppleExtensions
    {
        private readonly IStoreListener listener;

        internal BillingStore(IStoreListener listener, List<ProductDefinition> definitions)
        {
            this.listener = listener;
            products = new ProductCollection(definitions.Select(d => new Product(d, new ProductMetadata("$0.01", "USD", 0.01m))));
        }

        public ProductCollection products { get; }

        public void InitiatePurchase(Product product)
        {
            bool approved = TestBilling.TakeApproval();
            SdkNextFrame.Run(() =>
            {
                if (approved)
                {
                    Approve(product);
                }
                else
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                }
            });
        }

        // Gives the product a Google Play shaped unified receipt and hands it to ProcessPurchase.
        private void Approve(Product product)
        {
            string transactionID = "TEST." + Guid.NewGuid().ToString("N");
            string json = JsonConvert.SerializeObject(new Dictionary<string, object>
            {
                { "orderId", transactionID }, { "productId", product.definition.id }, { "purchaseState", 0 }
            });
            string payload = JsonConvert.SerializeObject(new Dictionary<string, object> { { "json", json }, { "signature", "" } });
            product.transactionID = transactionID;
            product.receipt = JsonConvert.SerializeObject(new Dictionary<string, object>
            {
                { "Store", "GooglePlay" }, { "TransactionID", transactionID }, { "Payload", payload }
            });
            listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;

        // Nothing was ever bought here, and there is no store account to ask: the restore fails.
        public void RestoreTransactions(Action<bool> callback) => SdkNextFrame.Run(() => callback(false));
    }
}

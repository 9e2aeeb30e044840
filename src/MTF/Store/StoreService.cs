/*
 * Connects the game's store items to Unity IAP. Once PlayerData is ready, it registers every
 * item's product ID and type and starts initialization. OnInitialized then stores the controller,
 * gives each item its Product and notifies open windows. A purchase sets the single current item
 * and asks the controller to buy it. The result arrives in ProcessPurchase or OnPurchaseFailed,
 * which record ownership, send a transaction analytics event and clear the current item. Restoring
 * purchases reuses ProcessPurchase, with a flag that counts restored items instead of treating
 * them as a live purchase.
 */
using UnityEngine;
using UnityEngine.Purchasing;

using Pelsara.Framework.Routines;
using Pelsara.MTF.General;
using System;
using Pelsara.MTF.Player;
using Pelsara.Framework.Services;
using Pelsara.Framework.Enums;

namespace Pelsara.MTF.Store
{
    [ServiceInterface(Name = "StoreService"), DependsOn(typeof(PlayerData))]
    public class StoreService : AutoRegisterService<StoreService>, IStoreListener
    {
        /// <summary>
        /// When true, the purchasing module's fake store UI mode is set to StandardUser.
        /// </summary>
        [SerializeField]
        private bool useFakeStore = true;
        private IStoreController storeController;
        private IExtensionProvider storeExtensionProvider;
        /// <summary>
        /// Non-null while a purchase started through Purchase waits for its result; IsPurchasing
        /// reads this.
        /// </summary>
        private StoreItem currentPurchasingItem;
        private bool isRestoringPurchases;
        private int restorePurchaseCount;
        /// <summary>
        /// Set only by the initialization callbacks, so it stays false until Unity IAP has
        /// reported.
        /// </summary>
        private bool isAvailable;


        public bool IsPurchasing
        {
            get { return (currentPurchasingItem != null); }
        }

        private bool IsInitialized
        {
            get { return (storeController != null && storeExtensionProvider != null); }
        }

        public bool IsAvailable
        {
            get { return isAvailable; }
        }


        protected override void Awake()
        {
            // Initialize runs once PlayerData, declared in DependsOn, is ready.
            this.WaitForDependencies(Initialize);
        }

        private void Initialize()
        {
            if (storeController == null)
            {
                InitializePurchasing();
            }
            // base.Awake runs only after purchasing initialization has been started.
            base.Awake();
        }


        public void InitializePurchasing()
        {
            // Returns early once OnInitialized has stored both the controller and the extension
            // provider.
            if (IsInitialized)
            {
                return;
            }

            StandardPurchasingModule module = StandardPurchasingModule.Instance();

            if (useFakeStore)
            {
                module.useFakeStoreUIMode = FakeStoreUIMode.StandardUser;
            }

            var builder = ConfigurationBuilder.Instance(module);

            for (int i = 0; i < StoreItem.Values.Count; i++)
            {
                StoreItem storeItem = StoreItem.Values[i];

                // Every item in the registry is registered, whatever its IsActive flag.
                builder.AddProduct(storeItem.ProductID, storeItem.ProductType);

                if (Application.isMobilePlatform)
                {
                    Debug.Log("StoreService :: Adding new product to product builder (" + storeItem.ProductID + ", " + storeItem.ProductType + ")");
                }
            }

            // Asynchronous: the result arrives later in OnInitialized or OnInitializeFailed on
            // this listener.
            UnityPurchasing.Initialize(this, builder);
        }

        private bool IsProductPurchased(string productId)
        {
            // Without player data, nothing counts as purchased.
            if (PlayerData.Instance == null)
            {
                return false;
            }

            return PlayerData.Instance.IsProductPurchased(productId);
        }

        public void RestorePurchases(Action<int> resultCallback)
        {
            if (!IsInitialized)
            {
                // When the store is not ready, and on platforms other than iPhone and macOS
                // players, the callback runs at once with 0.
                resultCallback(0);
                return;
            }

            // Fetch the Apple store-specific subsystem.
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.OSXPlayer)
            {
                Debug.Log("Restoring purchases...");
                // Begin the asynchronous process of restoring purchases. Expect
                // a confirmation response in the Action<bool> below, and ProcessPurchase
                // if there are previously purchased products to restore.
                IAppleExtensions extensions = storeExtensionProvider.GetExtension<IAppleExtensions>();
                // The flag and counter are set before RestoreTransactions so that each
                // ProcessPurchase it triggers is counted. For example, two restored products make
                // the callback report 2.
                isRestoringPurchases = true;
                restorePurchaseCount = 0;

                extensions.RestoreTransactions((result) =>
                {
                    Debug.LogFormat("Restored {0} purchases", restorePurchaseCount);
                    isRestoringPurchases = false;
                    resultCallback(restorePurchaseCount);
                });
            }
            else
            {
                resultCallback(0);
            }
        }

        public void Purchase(StoreItem targetStoreItem)
        {
            if (!IsInitialized)
            {
                // Returns silently when uninitialized. StoreItem.Purchase checks availability
                // before reaching this point.
                return;
            }

            currentPurchasingItem = targetStoreItem;

            if (Application.isEditor)
            {
                // In the editor the purchase starts after a one-second routine delay instead of
                // immediately.
                Routine.WaitForSeconds(1f, () => { storeController.InitiatePurchase(currentPurchasingItem.Product); });
            }
            else
            {
                storeController.InitiatePurchase(currentPurchasingItem.Product);
            }
        }


        #region IStoreListener implementation

        void IStoreListener.OnInitializeFailed(InitializationFailureReason error)
        {
            isAvailable = false;

            Debug.Log("Billing failed to initialize!");

            switch (error)
            {
                case InitializationFailureReason.AppNotKnown:
                    Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
                    break;
                case InitializationFailureReason.PurchasingUnavailable:
                    Debug.Log("Billing disabled!");
                    break;
                case InitializationFailureReason.NoProductsAvailable:
                    Debug.Log("No products available for purchase!");
                    break;
            }
        }

        /// <summary>
        /// Linear search by product ID; returns null when no item maps to it.
        /// </summary>
        private static StoreItem FindStoreItem(string productId)
        {
            for (int i = 0; i < StoreItem.Values.Count; i++)
            {
                StoreItem storeItem = StoreItem.Values[i];
                if (storeItem.ProductID == productId)
                {
                    return storeItem;
                }
            }

            return null;
        }

        PurchaseProcessingResult IStoreListener.ProcessPurchase(PurchaseEventArgs e)
        {
            string productId = e.purchasedProduct.definition.id;

            StoreItem storeItem = FindStoreItem(productId);

            if (storeItem == null)
            {
                Debug.LogErrorFormat("Unknown product id: {0}", productId);
                // Returning Complete tells Unity IAP the transaction is finished, so it is not
                // delivered again even though no item matched.
                return PurchaseProcessingResult.Complete;
            }

            // Only non-consumables are recorded as purchased, so only they can be rejected here as
            // a DuplicateTransaction.
            if (IsProductPurchased(productId))
            {
                Debug.Log("Product already owned: " + productId);
                storeItem.OnPurchaseFail(PurchaseFailureReason.DuplicateTransaction);
                return PurchaseProcessingResult.Complete;
            }

            // Every purchase that gets this far sets the paid-off-ads flag, consumable or not.
            PlayerData.Instance.SetPaidOffAds();

            if (e.purchasedProduct.definition.type == ProductType.NonConsumable)
            {
                PlayerData.Instance.SetProductPurchased(productId);
            }

            // During a restore the item is granted and counted, but no analytics event is sent and
            // currentPurchasingItem is left alone.
            if (isRestoringPurchases)
            {
                storeItem.OnPurchaseSuccessful();
                restorePurchaseCount++;
            }
            else
            {
                // A purchase that arrives while none is in progress is granted without an
                // analytics event.
                if (currentPurchasingItem == null)
                {
                    storeItem.OnPurchaseSuccessful();
                    return PurchaseProcessingResult.Complete;
                }

                SendTransactionEvent(e, storeItem, productId);

                // The callbacks go to the item the player chose through Purchase. EndPurchasing
                // then lets the next purchase start.
                currentPurchasingItem.OnPurchaseSuccessful();
                EndPurchasing();
            }

            return PurchaseProcessingResult.Complete;
        }

        private void SendTransactionEvent(PurchaseEventArgs e, StoreItem storeItem, string productID)
        {
            ReceiptParser receipt = new ReceiptParser(e.purchasedProduct.receipt);
            Analytics.TransactionEvent.TransactionServer analyticsTransactionServer;

            // Editor platforms report as GOOGLE. Any other platform not listed throws here, which
            // happens before the item is granted in ProcessPurchase.
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                case RuntimePlatform.OSXEditor:
                case RuntimePlatform.WindowsEditor:
                case RuntimePlatform.LinuxEditor:
                    analyticsTransactionServer = Analytics.TransactionEvent.TransactionServer.GOOGLE;
                    break;
                case RuntimePlatform.IPhonePlayer:
                    analyticsTransactionServer = Analytics.TransactionEvent.TransactionServer.APPLE;
                    break;
                default:
                    throw new Exception("Unsupported platform: " + Application.platform);
            }


            Analytics.TransactionEvent.TransactionName analyticsTransactionName;

            // Every currency item is labelled "diamonds" in analytics, whatever currency it
            // grants; all other items are labelled "items".
            if (storeItem is CurrencyStoreItem)
            {
                analyticsTransactionName = Analytics.TransactionEvent.TransactionName.diamonds;
            }
            else
            {
                analyticsTransactionName = Analytics.TransactionEvent.TransactionName.items;
            }


            Analytics.TransactionEvent.Send(new Analytics.Transactions.TransactionProducts(currentPurchasingItem),
                                            new Analytics.Transactions.TransactionProducts(currentPurchasingItem.Product.metadata),
                                            e.purchasedProduct.transactionID,
                                            analyticsTransactionName,
                                            receipt.Payload,
                                            receipt.Signature,
                                            analyticsTransactionServer,
                                            Analytics.TransactionEvent.TransactionType.PURCHASE,
                                            productID);
        }

        void IStoreListener.OnPurchaseFailed(Product targetProduct, PurchaseFailureReason failReason)
        {
            currentPurchasingItem.OnPurchaseFail(failReason);
            Debug.LogWarning("StoreService :: " + failReason);
            // Clearing the current item turns IsPurchasing false, so another purchase may start.
            EndPurchasing();
        }

        private void EndPurchasing()
        {
            currentPurchasingItem = null;
        }

        void IStoreListener.OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            isAvailable = true;
            storeController = controller;
            storeExtensionProvider = extensions;

            for (int i = 0; i < Enum<StoreItem>.Values.Count; i++)
            {
                StoreItem storeItem = Enum<StoreItem>.Values[i];
                // Items whose ID the controller lacks keep a null Product and stay unavailable.
                Product product = storeController.products.WithID(storeItem.ProductID);
                if (product != null)
                {
                    storeItem.Initialize(product);
                }
            }

            DispatchOnStoreInitializedEvent();
        }

        private static void DispatchOnStoreInitializedEvent()
        {
            // If the window service is not ready, no listeners are notified.
            if (!Services.References.WindowService.IsReady)
            {
                return;
            }

            var openWindows = Services.WindowService.OpenWindows;
            // A new list is made on each call, unlike the static caches in the Facebook service.
            var listenerCache = new System.Collections.Generic.List<IOnStoreInitialized>();

            for (int i = 0; i < openWindows.Count; i++)
            {
                Framework.UserInterface.Window window = openWindows[i];
                listenerCache.Clear();
                window.GetComponentsInChildren(true, listenerCache);

                for (int j = 0; j < listenerCache.Count; j++)
                {
                    IOnStoreInitialized listener = listenerCache[j];
                    listener.OnStoreInitialized();
                }
            }
        }

        #endregion

    }
}

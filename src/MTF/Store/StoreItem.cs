/*
 * Base for everything sold in the store, and home of the static registry of all store items. Each
 * item resolves its store product ID from the build configuration and receives its Product when
 * the store initializes. Purchase routes through the store service, which reports back through
 * OnPurchaseSuccessful or OnPurchaseFail. Those methods grant the subclass reward via Obtain, run
 * the callbacks saved by Purchase and the global purchase event, then drop the callbacks. Static
 * accessors fetch specific items by fixed keys on first use and cache them.
 */
using Pelsara.Framework.Core;
using Pelsara.Framework.Enums;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.Services;
using Pelsara.MTF.Building;
using Pelsara.MTF.Player;
using System;
using UnityEngine;
using UnityEngine.Purchasing;

namespace Pelsara.MTF.Store
{
    public abstract class StoreItem : EnumItem
    {
        /// <summary>
        /// NonSerialized, so the ID is resolved at run time from the build configuration instead of
        /// being stored in the asset.
        /// </summary>
        [NonSerialized]
        private string cachedProductID;
        /// <summary>
        /// Callbacks from the latest accepted Purchase call, kept until the store service reports
        /// the outcome.
        /// </summary>
        private Action<PurchaseFailureReason> onPurchaseFailCallback;
        private Action onPurchaseSuccessfulCallback;
        [NonSerialized]
        private Product product;

        private static StoreItems values;
        private static CurrencyStoreItem diamondsPack20;
        private static CurrencyStoreItem diamondsPack50;
        private static CurrencyStoreItem diamondsPack150;
        private static CurrencyStoreItem diamondsPack650;
        private static CurrencyStoreItem diamondsPack1400;
        private static CurrencyStoreItem diamondsPack4000;
        private static CoinDoublerStoreItem coinDoubler;

        [SerializeField]
        private bool isActive = true;


        public bool IsActive
        {
            get { return isActive; }
        }

        public string ProductID
        {
            get
            {
                if (string.IsNullOrEmpty(cachedProductID))
                {
                    // A null or empty result means the configuration has no entry for this item.
                    cachedProductID = SingletonScriptableObject<BuildEnvironment>.Instance.StoreProductsConfiguration.GetProductID(this);

                    if (string.IsNullOrEmpty(cachedProductID))
                    {
                        if (!Application.isEditor)
                        {
                            Debug.LogError("No product id found for " + Name);
                        }
                        // Falls back to the asset's Name. Outside the editor this is logged as an
                        // error; inside the editor it is silent.
                        cachedProductID = Name;
                    }
                }

                return cachedProductID;
            }
        }

        public Product Product
        {
            get { return product; }
        }

        public bool IsOwned
        {
            // Ownership is read from player data by product ID. StoreService records that only for
            // non-consumable purchases.
            get { return PlayerData.Instance.IsProductPurchased(ProductID); }
        }

        public string DisplayPrice
        {
            // Until the store service has given this item a Product, a localized "not available"
            // text is shown in place of a price.
            get { return (product == null) ? Localizations.LocalizationKeys.StorePriceNotAvailable.Localized : Product.metadata.localizedPriceString; }
        }

        public abstract Framework.ResourceAssets.Loading.ILoadableTexture GUITexture { get; }
        public abstract UnityEngine.Purchasing.ProductType ProductType { get; }
        public abstract string Description { get; }

        private bool IsAvailable
        {
            get
            {
                // Product stays null until Initialize is called from StoreService's OnInitialized.
                // Items are therefore unavailable before the store is ready, and also when the
                // store does not know their product ID.
                if (Product == null)
                {
                    return false;
                }

                return Product.availableToPurchase;
            }
        }


        protected StoreItem()
        {
        }

        public void Purchase(Action targetOnPurchaseSuccessful = null, Action<PurchaseFailureReason> targetOnPurchaseFail = null)
        {
            // Failures found here go straight to the given callback, and the stored callbacks stay
            // untouched. They are replaced only after both checks pass.
            if (!IsAvailable)
            {
                targetOnPurchaseFail.Dispatch(PurchaseFailureReason.ProductUnavailable);
                return;
            }

            // The service tracks a single current item, so only one purchase can be in progress
            // across all items.
            if (Services.StoreService.IsPurchasing)
            {
                targetOnPurchaseFail.Dispatch(PurchaseFailureReason.ExistingPurchasePending);
                return;
            }

            onPurchaseFailCallback = targetOnPurchaseFail;
            onPurchaseSuccessfulCallback = targetOnPurchaseSuccessful;
            Services.StoreService.Purchase(this);
        }

        private void DispatchPurchaseFail(PurchaseFailureReason error)
        {
            onPurchaseFailCallback.Dispatch(error);
        }

        private void DispatchPurchaseSuccessful()
        {
            onPurchaseSuccessfulCallback.Dispatch();
            Events.Store.OnItemPurchased.Dispatch(this);
        }

        private void ClearCallbacks()
        {
            onPurchaseFailCallback = null;
            onPurchaseSuccessfulCallback = null;
        }


        /// <summary>
        /// Called by StoreService once for each item whose product ID the store controller knows.
        /// </summary>
        public void Initialize(Product targetProduct)
        {
            product = targetProduct;
        }

        public void OnPurchaseSuccessful()
        {
            // Obtain runs before any callback, so listeners already see the granted reward.
            Obtain();
            DispatchPurchaseSuccessful();
            // Clearing after dispatch means a later outcome cannot reach the callbacks of an
            // earlier Purchase call.
            ClearCallbacks();
        }

        public void OnPurchaseFail(PurchaseFailureReason reason)
        {
            DispatchPurchaseFail(reason);
            ClearCallbacks();
        }

        protected abstract void Obtain();


        public static StoreItems Values
        {
            get
            {
                if (values == null)
                {
                    // Fetched from the enum registry once and cached in the static field.
                    values = (StoreItems)EnumRegistry.GetEnum("5c8dfa5e2e8501447a4bab92e3d49adf");
                }

                return values;
            }
        }

        public static CurrencyStoreItem DiamondsPack20
        {
            get
            {
                // If the registry is missing, null is returned and the lookup is tried again on
                // the next read.
                if (diamondsPack20 == null && Values != null)
                {
                    diamondsPack20 = (CurrencyStoreItem)Values.GetEnumItem("bfbc812b037b9d54a88d37f7048e6ab8");
                }

                return diamondsPack20;
            }
        }

        public static CurrencyStoreItem DiamondsPack50
        {
            get
            {
                if (diamondsPack50 == null && Values != null)
                {
                    diamondsPack50 = (CurrencyStoreItem)Values.GetEnumItem("743180d81122a894da0e491cd1c24b34");
                }

                return diamondsPack50;
            }
        }

        public static CurrencyStoreItem DiamondsPack150
        {
            get
            {
                if (diamondsPack150 == null && Values != null)
                {
                    diamondsPack150 = (CurrencyStoreItem)Values.GetEnumItem("f3af1c6e7ac9ea74fbd686278950a811");
                }

                return diamondsPack150;
            }
        }

        public static CurrencyStoreItem DiamondsPack650
        {
            get
            {
                if (diamondsPack650 == null && Values != null)
                {
                    diamondsPack650 = (CurrencyStoreItem)Values.GetEnumItem("de2611567b5b68a4f885a2d2d5093f62");
                }

                return diamondsPack650;
            }
        }

        public static CurrencyStoreItem DiamondsPack1400
        {
            get
            {
                if (diamondsPack1400 == null && Values != null)
                {
                    diamondsPack1400 = (CurrencyStoreItem)Values.GetEnumItem("1025d58123660c24aaf09ce56f324aed");
                }

                return diamondsPack1400;
            }
        }

        public static CurrencyStoreItem DiamondsPack4000
        {
            get
            {
                if (diamondsPack4000 == null && Values != null)
                {
                    diamondsPack4000 = (CurrencyStoreItem)Values.GetEnumItem("7fb96bdcb8e58c64e92bbce18fe8368f");
                }

                return diamondsPack4000;
            }
        }

        public static CoinDoublerStoreItem CoinDoubler
        {
            get
            {
                if (coinDoubler == null && Values != null)
                {
                    coinDoubler = (CoinDoublerStoreItem)Values.GetEnumItem("9c82865f99175a942919bb8331804048");
                }

                return coinDoubler;
            }
        }
    }
}

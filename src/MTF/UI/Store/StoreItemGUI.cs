/*
 * Base row for one purchasable store item. Initialize binds the item and its image. A click on the
 * row or its price button runs OnClick, which checks ownership, connectivity and any pending
 * purchase before calling StoreItem.Purchase. The success and failure callbacks clear the pending
 * flag and hide the parent StoreWindow's overlay, then show either the reward window or an error.
 * The price label is refreshed on window show, on store initialization and after a purchase; it
 * shows the owned text for owned non-consumables.
 */
using System;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.General;
using Pelsara.MTF.Store;
using Pelsara.MTF.UI.Alert;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.Rewards;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Pelsara.MTF.UI.Store
{
    public class StoreItemGUI :
        MonoBehaviour,
        IItemGUI<StoreItem>,
        IPointerClickHandler,
        IOnWindowShow,
        IOnStoreInitialized
    {
        /// <summary>
        /// Lazily casts and caches this object's transform. The cast requires a RectTransform, so
        /// the row must be a UI element.
        /// </summary>
        public RectTransform RectTransform
        {
            get
            {
                if (cachedRectTransform == null)
                {
                    cachedRectTransform = (RectTransform)transform;
                }
                return cachedRectTransform;
            }
        }

        /// <summary>
        /// Subscribers are notified only when the reward window shown on success invokes its
        /// callback, not at the moment the purchase completes.
        /// </summary>
        private Events.Event onPurchaseSuccessfulEvent = new Events.Event(null);
        public event Action OnPurchaseSuccessfulEvent
        {
            add { onPurchaseSuccessfulEvent += value; }
            remove { onPurchaseSuccessfulEvent -= value; }
        }

        /// <summary>
        /// Found in OnWindowShow. It stays null until then, and while it is null the overlay calls
        /// are skipped.
        /// </summary>
        private StoreWindow storeWindow;
        /// <summary>
        /// Set while a purchase is pending so that repeated clicks start no second Purchase call.
        /// Both purchase callbacks clear it.
        /// </summary>
        private bool isPurchasing;

        private RectTransform cachedRectTransform;

        [SerializeField] private Image storeItemImage;
        [SerializeField] private TextGenericButtonSubprefab priceButton;

        private StoreItem storeItem;

        private void Awake()
        {
            priceButton.OnClickEvent += OnClick;
        }

        private void OnDestroy()
        {
            // The null check lets teardown go on when the button is missing or already destroyed.
            if (priceButton != null)
                priceButton.OnClickEvent -= OnClick;
        }

        public virtual void Initialize(StoreItem targetItem)
        {
            storeItem = targetItem;

            // Both checks are needed: items without a texture, and rows without an image, keep the
            // prefab's sprite.
            if (targetItem.GUITexture != null && storeItemImage != null)
            {
                storeItemImage.sprite = (Sprite)storeItem.GUITexture.Texture;
                storeItemImage.SetNativeSize();
            }
        }

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            OnClick();
        }

        /// <summary>
        /// Order matters. An owned non-consumable returns silently, and an offline device gets an
        /// error even while a purchase is pending. Only after those checks is the pending flag
        /// tested and set. Subclasses that override this method replace the whole path.
        /// </summary>
        protected virtual void OnClick()
        {
            if (storeItem.ProductType == ProductType.NonConsumable && storeItem.IsOwned)
                return;

            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                SingletonBehaviour<AlertWindow>.Instance.ShowError(LocalizationKeys.StoreNoConnectionError);
                return;
            }

            if (isPurchasing)
                return;

            isPurchasing = true;

            if (storeWindow != null)
            {
                storeWindow.ShowPurchasingOverlay();
            }
            
            storeItem.Purchase(OnPurchaseSuccessful, OnPurchaseFailed);
        }

        private void OnPurchaseSuccessful()
        {
            UpdatePriceDisplay();
            isPurchasing = false;

            // The final argument is the reward window's callback, through which
            // OnPurchaseSuccessfulEvent subscribers are notified.
            SingletonBehaviour<RewardWindow>.Instance.Show(storeItem.GUITexture, LocalizationKeys.StoreBought.Localized,
                storeItem.Description, null, onPurchaseSuccessfulEvent.Dispatch);

            if (storeWindow != null)
            {
                storeWindow.HidePurchasingOverlay();
            }
        }

        private void OnPurchaseFailed(PurchaseFailureReason purchaseFailureReason)
        {
            isPurchasing = false;
            
            if (storeWindow != null)
            {
                storeWindow.HidePurchasingOverlay();
            }
            
            // A user cancellation ends quietly once the flag and overlay are reset. Any other
            // reason appears in the error message by its enum name.
            if (purchaseFailureReason == PurchaseFailureReason.UserCancelled)
                return;

            SingletonBehaviour<AlertWindow>.Instance.ShowError(LocalizationKeys.StoreErrorMessage.FormatLocalized(
                storeItem.Description, purchaseFailureReason.ToString()));
        }

        void IOnWindowShow.OnWindowShow()
        {
            UpdatePriceDisplay();
            // Looked up on each show, so the row uses whichever StoreWindow it sits under.
            storeWindow = GetComponentInParent<StoreWindow>();
        }

        /// <summary>
        /// Does nothing until Initialize has set an item. This is why a row whose Initialize sets
        /// no item keeps its prefab price text.
        /// </summary>
        private void UpdatePriceDisplay()
        {
            if (storeItem != null)
            {
                if (storeItem.ProductType == ProductType.NonConsumable && storeItem.IsOwned)
                {
                    priceButton.Text = LocalizationKeys.StoreOwned.Localized;
                }
                else
                {
                    priceButton.Text = storeItem.DisplayPrice;
                }
            }
        }

        void IOnStoreInitialized.OnStoreInitialized()
        {
            UpdatePriceDisplay();
        }
    }
}

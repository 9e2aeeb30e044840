using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.General;
using Pelsara.MTF.Items.Costumes;
using Pelsara.MTF.UI.Activities;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.Unlock;
using UnityEngine;

namespace Pelsara.MTF.UI.FashionStore
{
    /// <summary>
    /// Shows the buy, wear or locked state for the outfit on display and passes clicks to the
    /// clothing shop.
    /// </summary>
    public class OutfitActionButton : MonoBehaviour, IOnWindowInitialized
    {
        [SerializeField]
        private PriceButtonSubPrefab priceButton;
        [SerializeField]
        private GenericButtonSubprefab useButtonSubPrefab;
        [SerializeField]
        private GenericButtonSubprefab lockedButtonSubPrefab;
        [SerializeField]
        private GameObject purchasableGameObject;
        [SerializeField]
        private GameObject lockedGameObject;
        [SerializeField]
        private GameObject availableGameObject;

        private CostumeItem costumeItem;

        void IOnWindowInitialized.OnWindowInitialized(Window window)
        {
            priceButton.OnClickEvent += OnClickBuy;
            useButtonSubPrefab.OnClickEvent += OnClickUse;
            lockedButtonSubPrefab.OnClickEvent += OnClickLocked;
        }

        private void OnDestroy()
        {
            priceButton.OnClickEvent -= OnClickBuy;
            useButtonSubPrefab.OnClickEvent -= OnClickUse;
            lockedButtonSubPrefab.OnClickEvent -= OnClickLocked;
        }

        /// <summary>
        /// An owned outfit can be worn; otherwise a locked one shows the lock and an unlocked one
        /// its price.
        /// </summary>
        public void Show(CostumeItem shownCostumeItem)
        {
            costumeItem = shownCostumeItem;

            availableGameObject.SetActive(costumeItem.IsOwned);
            lockedGameObject.SetActive(!costumeItem.IsOwned && costumeItem.IsLocked);
            purchasableGameObject.SetActive(!costumeItem.IsOwned && !costumeItem.IsLocked);

            if (purchasableGameObject.activeSelf)
            {
                priceButton.SetPrice(costumeItem.Price);
            }
        }

        private void OnClickBuy()
        {
            SingletonBehaviour<ClothingShopWindow>.Instance.PurchaseCostume();
        }

        private void OnClickUse()
        {
            SingletonBehaviour<ClothingShopWindow>.Instance.UseCostume();
        }

        /// <summary>
        /// A locked outfit comes with its album page; the dialog offers to skip collecting the
        /// photos.
        /// </summary>
        private void OnClickLocked()
        {
            SingletonBehaviour<ManualItemUnlockWindow>.Instance.Show(LocalizationKeys.FoodShopUnlockTitle.Localized, LocalizationKeys.OnboardingPhotoCollectionCollectAll.Localized, costumeItem.SkipRequirementCost, costumeItem, OnUnlockDone);
        }

        private void OnUnlockDone()
        {
            Show(costumeItem);
        }
    }
}

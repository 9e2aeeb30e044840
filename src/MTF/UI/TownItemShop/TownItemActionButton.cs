/*
 * Shows the action for the shop's current town item as one of three panels: Use when the item is
 * owned, a level label when it is locked, or a price when it can be bought. Show sets the item,
 * and the panel is rebuilt again whenever the window regains focus, so a purchase or unlock made
 * elsewhere is reflected. Use and buy clicks are forwarded to the shop window, and a locked click
 * opens the unlock window. Show has to run before focus or a locked click, since both read the
 * item.
 */
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.General;
using Pelsara.MTF.Items.Town;
using Pelsara.MTF.Purchasing.Premium;
using Pelsara.MTF.UI.Activities;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.Unlock;
using Pelsara.MTF.Unlocking;
using UnityEngine;

namespace Pelsara.MTF.UI.TownItemShop
{
    public class TownItemActionButton : MonoBehaviour, IOnWindowInitialized, IOnWindowFocus
    {
        [SerializeField]
        private PriceButtonSubPrefab priceButton = default(PriceButtonSubPrefab);
        [SerializeField]
        private GenericButtonSubprefab useButtonSubPrefab = default(GenericButtonSubprefab);
        [SerializeField]
        private TextGenericButtonSubprefab lockedButtonSubPrefab = default(TextGenericButtonSubprefab);
        [SerializeField]
        private GameObject purchasableGameObject = default(GameObject);
        [SerializeField]
        private GameObject lockedGameObject = default(GameObject);
        [SerializeField]
        private GameObject availableGameObject = default(GameObject);

        [SerializeField]
        private TownItemShopWindow townItemShopWindow;

        private TownItem townItem;

        void IOnWindowInitialized.OnWindowInitialized(Window window)
        {
            // Subscribed once on window initialization and removed only in OnDestroy, so the
            // handlers stay attached while the window is hidden.
            priceButton.OnClickEvent += OnClickBuy;
            useButtonSubPrefab.OnClickEvent += OnClickUse;
            lockedButtonSubPrefab.OnClickEvent += OnClickLocked;
        }

        private void OnClickUse()
        {
            townItemShopWindow.OnClickUse();
        }

        private void OnClickBuy()
        {
            townItemShopWindow.OnClickBuy();
        }

        private void OnClickLocked()
        {
            // Passes the item's name and unlock level into the message, and passes its skip cost
            // to the unlock window.
            SingletonBehaviour<ManualItemUnlockWindow>.Instance.Show(LocalizationKeys.FoodShopUnlockTitle.Localized, LocalizationKeys.FoodShopUnlockMessage.FormatLocalized(townItem.DisplayName, Unlockables.DisplayUnlocksAtLevel(townItem)), townItem.SkipRequirementCost, townItem, null);
        }

        private void OnDestroy()
        {
            priceButton.OnClickEvent -= OnClickBuy;
            useButtonSubPrefab.OnClickEvent -= OnClickUse;
            lockedButtonSubPrefab.OnClickEvent -= OnClickLocked;
        }

        private void UpdateVisibility()
        {
            // All three panels are turned off first so exactly one ends up active. Ownership is
            // checked before the lock, so an owned item shows Use regardless of IsLocked.
            availableGameObject.SetActive(false);
            lockedGameObject.SetActive(false);
            purchasableGameObject.SetActive(false);

            if (townItem.IsOwned)
            {
                availableGameObject.SetActive(true);
            }
            else if (townItem.IsLocked)
            {
                lockedGameObject.SetActive(true);
                lockedButtonSubPrefab.Text = LocalizationKeys.LevelInformationLevel.FormatLocalized(Unlockables.DisplayUnlocksAtLevel(townItem));
            }
            else
            {
                purchasableGameObject.SetActive(true);
                priceButton.SetPrice(townItem.Price);
            }
        }

        public void Show(TownItem shownTownItem)
        {
            townItem = shownTownItem;
            UpdateVisibility();
        }

        void IOnWindowFocus.OnWindowFocus()
        {
            UpdateVisibility();
        }
    }
}

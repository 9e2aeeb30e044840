/*
 * Initialize binds the food and subscribes the buttons. The window's load hooks fetch and apply
 * its picture. UpdateState switches between the price button and a locked button showing the
 * unlock level. Clicks are ignored while SetInteractable(false) holds, as FoodItemGUIs sets for a
 * food restriction. A successful buy or the unlock window's callback refreshes the state.
 */
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.Gameplay.Food;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Activities;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.Unlock;
using Pelsara.MTF.UI.WindowManager;
using Pelsara.MTF.Unlocking;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.FoodShop
{
    /// <summary>
    /// One food in the shop: picture, name, how many are owned, and its price or the level it
    /// unlocks at.
    /// </summary>
    public class FoodItemGUI : MonoBehaviour, IItemGUI<FoodItem>, IOnWindowGetLoadables, IOnWindowLoaded, IOnWindowFocus
    {
        [SerializeField]
        private RawImage iconRawImage;
        [SerializeField]
        private StyledText nameText;
        [SerializeField]
        private StyledText ownedCountText;
        [SerializeField]
        private PriceButtonSubPrefab priceButton;
        [SerializeField]
        private TextGenericButtonSubprefab lockedButton;

        private FoodItem foodItem;
        private bool interactable = true;

        public void Initialize(FoodItem targetItem)
        {
            // A null food means this is the first Initialize. The click handlers are therefore
            // added only once, even when a pooled GUI is initialized again for another food.
            if (foodItem == null)
            {
                priceButton.OnClickEvent += OnClickBuy;
                lockedButton.OnClickEvent += OnClickLocked;
            }
            foodItem = targetItem;
            nameText.Text = foodItem.DisplayName;
            UpdateState();
        }

        public void SetInteractable(bool value)
        {
            interactable = value;
        }

        /// <summary>
        /// The list's template has no food; it loads nothing.
        /// </summary>
        void IOnWindowGetLoadables.OnGetLoadables(LoadBatch loadBatch)
        {
            if (foodItem == null)
            {
                return;
            }
            // Queued so the texture is ready when OnWindowLoaded assigns it.
            loadBatch.Add(foodItem.GUITexture);
        }

        void IOnWindowLoaded.OnWindowLoaded()
        {
            if (foodItem == null)
            {
                return;
            }
            iconRawImage.texture = foodItem.GUITexture.Texture;
        }

        /// <summary>
        /// Refreshed on focus, so a level reached or an unlock bought elsewhere shows.
        /// </summary>
        void IOnWindowFocus.OnWindowFocus()
        {
            if (foodItem != null)
            {
                UpdateState();
            }
        }

        private void UpdateState()
        {
            ownedCountText.Text = foodItem.OwnedCount.ToString();
            // Exactly one of the two buttons is visible, chosen by IsLocked.
            lockedButton.gameObject.SetActive(foodItem.IsLocked);
            priceButton.gameObject.SetActive(!foodItem.IsLocked);
            if (foodItem.IsLocked)
            {
                lockedButton.Text = LocalizationKeys.LevelInformationLevel.FormatLocalized(Unlockables.DisplayUnlocksAtLevel(foodItem));
            }
            else
            {
                priceButton.SetPrice(foodItem.Price);
            }
        }

        private void OnClickBuy()
        {
            // False for every food but the allowed one while a restriction is set; both click
            // handlers check it.
            if (!interactable)
            {
                return;
            }

            // Only a successful buy refreshes the owned count and state.
            if (foodItem.Buy())
            {
                UpdateState();
            }
        }

        private void OnClickLocked()
        {
            if (!interactable)
            {
                return;
            }

            // UpdateState is the callback handed to the unlock window, refreshing this entry when
            // it calls back.
            SingletonBehaviour<ManualItemUnlockWindow>.Instance.Show(LocalizationKeys.FoodShopUnlockTitle.Localized, LocalizationKeys.FoodShopUnlockMessage.FormatLocalized(foodItem.DisplayName, Unlockables.DisplayUnlocksAtLevel(foodItem)), foodItem.SkipRequirementCost, foodItem, UpdateState);
        }
    }
}

/*
 * Displays a currency pack. After the base class binds the item and image, the item is cast to
 * CurrencyStoreItem to fill the amount, the discount flag and the discount label.
 */
using Pelsara.MTF.Store;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.Store
{
    public class CurrencyStoreItemGUI : StoreItemGUI
    {
        [SerializeField] private StyledText currencyAmountText;

        [SerializeField] private GameObject discountFlagGameObject;
        [SerializeField] private StyledText discountStyleText;

        private CurrencyStoreItem currencyStoreItem;

        public override void Initialize(StoreItem targetItem)
        {
            base.Initialize(targetItem);

            // The cast throws InvalidCastException for any other StoreItem type. StoreItemGUIs
            // spawns this GUI only for CurrencyStoreItem.
            currencyStoreItem = (CurrencyStoreItem)targetItem;

            currencyAmountText.Text = currencyStoreItem.Amount.ToString();

            discountFlagGameObject.SetActive(currencyStoreItem.ShowDiscountBanner);
            discountStyleText.Text = currencyStoreItem.DiscountLabel;
        }
    }
}

/*
 * Store item that sells a fixed amount of one currency as a consumable product. When StoreItem
 * reports a completed purchase, Obtain adds the serialized amount to the player's balance for that
 * currency. Description picks a localized text by currency. The discount key is edited only when
 * the banner flag is set.
 */
using Pelsara.Framework.Attributes;
using Pelsara.Framework.Enums;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Localizations;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Player;
using UnityEngine;
using UnityEngine.Purchasing;
using Pelsara.Framework.Services;

namespace Pelsara.MTF.Store
{
    public class CurrencyStoreItem : StoreItem
    {
        [SerializeField]
        private int amount;
        [SerializeField]
        private CurrencyID currencyID;
        [SerializeField]
        private Sprite storeImage;
        [SerializeField]
        private bool showDiscountBanner;
        /// <summary>
        /// HideIf hides this key in the inspector while showDiscountBanner is false.
        /// </summary>
        [SerializeField, LocalizationKey, HideIf("showDiscountBanner", false)]
        private string discountKey;


        public int Amount
        {
            get { return amount; }
        }

        public CurrencyID CurrencyID
        {
            get { return currencyID; }
        }

        public bool ShowDiscountBanner
        {
            get { return showDiscountBanner; }
        }

        public string DiscountLabel
        {
            // With no key set, an empty string is returned and no localization lookup happens.
            get { return string.IsNullOrEmpty(discountKey) ? string.Empty : Localization.Localize(discountKey, true, null); }
        }

        public override ILoadableTexture GUITexture
        {
            // Unlike the coin doubler, a new wrapper is created on every read.
            get { return new PreloadedTexture(storeImage); }
        }

        public override ProductType ProductType
        {
            get { return ProductType.Consumable; }
        }

        public override string Description
        {
            get
            {
                if (currencyID == CurrencyID.Coins)
                {
                    return LocalizationKeys.StoreDescriptionCoins.FormatLocalized(amount);
                }
                else if (currencyID == CurrencyID.Diamonds)
                {
                    return LocalizationKeys.StoreDescriptionDiamonds.FormatLocalized(amount);
                }

                // Currencies other than coins and diamonds fall back to the bare number, so an
                // amount of 500 is shown as "500".
                return amount.ToString();
            }
        }


        protected override void Obtain()
        {
            Services.PlayerData.Currencies[currencyID].Add(amount);
        }
    }
}

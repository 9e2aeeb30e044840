/*
 * One row of the ad rewards sheet: a reward type, a food item used only for food rewards, and an
 * amount. Description, GUITexture and ObtainReward each branch on the type. Coins and diamonds go
 * to the matching currency, food goes to the item's inventory, and any other type throws
 * ArgumentOutOfRangeException. The texture is looked up on first use and cached.
 */
namespace Pelsara.MTF.Sheets
{
    using System;
    using Pelsara.Framework.ResourceAssets.Loading;
    using Pelsara.MTF.AdRewards;
    using Pelsara.MTF.Analytics;
    using Pelsara.MTF.Audio;
    using Pelsara.MTF.Bootstrap;
    using Pelsara.MTF.Currencies;
    using Pelsara.MTF.Gameplay.Food;
    using UnityEngine;

    [Serializable]
    public class AdRewardRecord
    {
        [SerializeField, Framework.Sheets.Column(Name = "AdRewardType")] private AdRewardType adRewardType;
        [SerializeField, Framework.Sheets.Column(Name = "FoodItem")] private FoodItem foodItem;
        [SerializeField, Framework.Sheets.Column(Name = "Count")] private int count;

        private ILoadableTexture guiTexture;
        /// <summary>
        /// Chosen on first read and kept; a null result means the lookup runs again on the next
        /// read.
        /// </summary>
        public ILoadableTexture GUITexture
        {
            get
            {
                if (guiTexture == null)
                {
                    guiTexture = GetTexture();
                }
                return guiTexture;
            }
        }

        public string Description
        {
            get
            {
                switch (AdRewardType)
                {
                    case AdRewardType.Coins:
                        return CurrencyID.Coins.GetLocalizedGainTextWithAmount(Count);
                    case AdRewardType.Diamonds:
                        return CurrencyID.Diamonds.GetLocalizedGainTextWithAmount(Count);
                    case AdRewardType.Food:
                        // A single food reward shows only the name; a Count of 3 gives "3 x "
                        // followed by the name.
                        if (Count == 1)
                        {
                            return FoodItem.DisplayName;
                        }
                        return Count + " x " + FoodItem.DisplayName;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public void ObtainReward()
        {
            // A cast, not a type test, so an audio service of another type throws
            // InvalidCastException here, even for food rewards, which play no sound.
            var audioManager = (TamagotchiAudioManager) Framework.Services.Services.AudioService;
            switch (AdRewardType)
            {
                case AdRewardType.Coins:
                    audioManager.PlayEarnCurrencyAudio(CurrencyID.Coins);
                    // The sound plays first, then the currency is added, then a free_gift
                    // transaction event is sent with the same count.
                    CurrencyID.Coins.Add(Count);
                    VirtualTransactionEvents.SendAddCurrency(VirtualTransactionEvent.VirtualTransactionType.free_gift, CurrencyID.Coins, Count);
                    break;
                case AdRewardType.Diamonds:
                    audioManager.PlayEarnCurrencyAudio(CurrencyID.Diamonds);
                    CurrencyID.Diamonds.Add(Count);
                    VirtualTransactionEvents.SendAddCurrency(VirtualTransactionEvent.VirtualTransactionType.free_gift, CurrencyID.Diamonds, Count);
                    break;
                case AdRewardType.Food:
                    // Adds Count to the item's inventory entry and reports the gain as a free_gift
                    // item transaction.
                    FoodItem.ItemInInventory.Add(Count);
                    VirtualTransactionEvents.SendAddItem(VirtualTransactionEvent.VirtualTransactionType.free_gift, FoodItem, Count, null);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private ILoadableTexture GetTexture()
        {
            switch (AdRewardType)
            {
                case AdRewardType.Coins:
                    return CurrencyID.Coins.GUITexture;
                case AdRewardType.Diamonds:
                    return CurrencyID.Diamonds.GUITexture;
                case AdRewardType.Food:
                    return FoodItem.GUITexture;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public AdRewardType AdRewardType
        {
            get { return adRewardType; }
        }

        public FoodItem FoodItem
        {
            get { return foodItem; }
        }

        public int Count
        {
            get { return count; }
        }
    }
}

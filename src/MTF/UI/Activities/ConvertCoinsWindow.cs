/*
 * Covers a coin shortfall for an item with diamonds. Show computes the missing coins and their
 * diamond price and opens the window. The convert button pays, credits the coins and buys the
 * item. Close is reached from either button and runs the callback passed to Show.
 */
using System;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.General;
using Pelsara.MTF.Items;
using Pelsara.MTF.Player;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.Activities
{
    /// <summary>
    /// Offered when the player has too few coins for an item: the missing coins can be bought with
    /// diamonds (GeneralSheet CurrencyConversion.DiamondToCoin coins a diamond), and the item is
    /// then bought. Too few diamonds for that leads to the store.
    /// </summary>
    public class ConvertCoinsWindow : SingletonWindow<ConvertCoinsWindow>
    {
        [SerializeField] private StyledText titleText = null;
        [SerializeField] private StyledText messageText = null;
        [SerializeField] private TextGenericButtonSubprefab convertButton = null;
        [SerializeField] private IconGenericButtonSubPrefab closeButton = null;

        private Item item;
        private int missingCoins;
        private Price diamondPrice;
        private Action onClosedCallback;

        public void Show(Item item, Action onClosedCallback)
        {
            this.item = item;
            this.onClosedCallback = onClosedCallback;

            // Positive only when the player has fewer coins than the price, as this window
            // expects.
            missingCoins = item.Price.Amount - CurrencyID.Coins.PlayerAmount.Value;
            float coinsPerDiamond = GeneralSheet.Instance[0].CurrencyConversionDiamondToCoin;
            // Dividing by a float and rounding up never charges too few diamonds: 25 missing coins
            // at 10 coins a diamond gives 2.5, so 3 diamonds.
            diamondPrice = Price.Currency(CurrencyID.Diamonds, Mathf.CeilToInt(missingCoins / coinsPerDiamond));

            titleText.Text = LocalizationKeys.ConvertCoinsTitle.Localized;
            messageText.Text = LocalizationKeys.ConvertCoinsMessage.FormatLocalized(missingCoins, diamondPrice.Amount, item.DisplayName);
            convertButton.Text = diamondPrice.Amount.ToString();

            Window.Open();
        }

        protected override void OnWindowInitialized()
        {
            // Subscribed once at window initialization, so repeated Show calls do not stack
            // handlers.
            convertButton.OnClickEvent += OnConvertClicked;
            closeButton.OnClickEvent += Close;
        }

        private void OnConvertClicked()
        {
            // When the diamonds cannot be paid, the window closes, running the callback, and the
            // store opens.
            if (!Singleton<PlayerData>.Instance.Currencies.Pay(diamondPrice))
            {
                Close();
                WindowID.NavigationWindowIDs.Store.Window.Open();
                return;
            }

            // Coins are credited before Buy so the item's coin price can be met from them.
            CurrencyID.Coins.Add(missingCoins);
            VirtualTransactionEvents.SendAddCurrency(VirtualTransactionEvent.VirtualTransactionType.buy_item, CurrencyID.Coins, missingCoins);
            item.Buy();
            Close();
        }

        private void Close()
        {
            Window.Close();
            // Cleared before dispatch so the callback runs once per Show even if Close is reached
            // again.
            Action callback = onClosedCallback;
            onClosedCallback = null;
            callback.Dispatch();
        }
    }
}

using System;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.Activities
{
    /// <summary>
    /// Shows an amount of a currency, formatted by currencyToStringMethod when one is set; a new
    /// amount counts up or down from the one shown, which stringToCurrencyMethod reads back.
    /// </summary>
    public class CurrencyGUI : MonoBehaviour
    {
        private const float UPDATE_DURATION = 0.5f;

        [SerializeField]
        protected StyledText amountText;

        protected DG.Tweening.IntToString currencyToStringMethod;
        protected Func<string, int> stringToCurrencyMethod;

        public virtual void SetPrice(Price price)
        {
            SetPrice(price.CurrencyID, price.Amount);
        }

        protected void SetPrice(CurrencyID currencyID, int amount)
        {
            amountText.Text = Format(amount);
        }

        protected void UpdateAmount(int amount)
        {
            int shown = stringToCurrencyMethod != null ? stringToCurrencyMethod(amountText.Text) : amount;
            amountText.DONumber(shown, amount, UPDATE_DURATION, Format);
        }

        private string Format(int amount)
        {
            return currencyToStringMethod != null ? currencyToStringMethod(amount) : amount.ToString();
        }
    }
}

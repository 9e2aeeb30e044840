using System;
using System.Collections.Generic;
using Pelsara.MTF.Tools.Observables;
using UnityEngine;

namespace Pelsara.MTF.Currencies
{
    /// <summary>
    /// The player's amount of each currency, saved with the player data. An amount is made, at
    /// 0, the first time its currency is asked for.
    /// </summary>
    [Serializable]
    public class CurrencyAmounts
    {
        [SerializeField] private Dictionary<CurrencyID, ObservableInt> amounts = new Dictionary<CurrencyID, ObservableInt>();

        public IObservableInt this[CurrencyID currencyID]
        {
            get
            {
                ObservableInt amount;
                if (!amounts.TryGetValue(currencyID, out amount))
                {
                    amount = new ObservableInt();
                    amounts[currencyID] = amount;
                }
                return amount;
            }
        }

        /// <summary>
        /// Takes the price off the player's amount; false, and nothing taken, when it is too
        /// little.
        /// </summary>
        public bool Pay(Price price)
        {
            IObservableInt amount = this[price.CurrencyID];
            if (amount.Value < price.Amount)
            {
                return false;
            }

            amount.Subtract(price.Amount);
            return true;
        }
    }
}

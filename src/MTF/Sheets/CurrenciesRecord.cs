/*
 * Holds one currency row whose only column, CurrencyID, is read into a private field and exposed
 * read-only.
 */
using System;
using Pelsara.Framework.Sheets;
using Pelsara.MTF.Currencies;
using UnityEngine;

namespace Pelsara.MTF.Sheets
{
    /// <summary>
    /// One currency of the game.
    /// </summary>
    [Serializable]
    public class CurrenciesRecord
    {
        [SerializeField, Column(Name = "CurrencyID")]
        private CurrencyID currencyID;

        public CurrencyID CurrencyID => currencyID;
    }
}

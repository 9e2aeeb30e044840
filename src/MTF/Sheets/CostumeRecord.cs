/*
 * Maps one costume-sheet row onto private fields by the header names in each Column attribute and
 * exposes them read-only, implementing IItemRecord.
 */
using System;
using Pelsara.Framework.Sheets;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Items;
using Pelsara.MTF.Items.Costumes;
using UnityEngine;

namespace Pelsara.MTF.Sheets
{
    /// <summary>
    /// Price and starting stock of a costume, and the diamonds that skip its unlock.
    /// </summary>
    [Serializable]
    public class CostumeRecord : IItemRecord
    {
        /// <summary>
        /// CostumesSheet indexes rows by this value and skips later duplicates with an error, so
        /// each costume belongs on only one row.
        /// </summary>
        [SerializeField, Column(Name = "CostumeItem")]
        private CostumeItem costumeItem;

        /// <summary>
        /// Names the currency that Cost is counted in.
        /// </summary>
        [SerializeField, Column(Name = "CurrencyID")]
        private CurrencyID currencyID;

        [SerializeField, Column(Name = "Cost")]
        private int cost;

        [SerializeField, Column(Name = "Initial Owned Count")]
        private int initialOwnedCount;

        [SerializeField, Column(Name = "SkipRequirementCost")]
        private int skipRequirementCost;

        public CostumeItem CostumeItem => costumeItem;
        public CurrencyID CurrencyID => currencyID;
        public int Cost => cost;
        public int InitialOwnedCount => initialOwnedCount;
        public int SkipRequirementCost => skipRequirementCost;
    }
}

/*
 * Reads one reward row: which memorable moment it belongs to, how much is paid and in which
 * currency, each from the column its Column attribute names.
 */
using System;
using Pelsara.Framework.Sheets;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Memories;
using UnityEngine;

namespace Pelsara.MTF.Sheets
{
    /// <summary>
    /// The reward for completing a memorable moment.
    /// </summary>
    [Serializable]
    public class MemorableMomentsRecord
    {
        [SerializeField, Column(Name = "MemorableMoment")]
        private MemorableMoment memorableMoment;

        /// <summary>
        /// The amount is counted in the currency of the Reward CurrencyID column.
        /// </summary>
        [SerializeField, Column(Name = "Reward Amount")]
        private int rewardAmount;

        [SerializeField, Column(Name = "Reward CurrencyID")]
        private CurrencyID rewardCurrencyID;

        public MemorableMoment MemorableMoment => memorableMoment;
        public int RewardAmount => rewardAmount;
        public CurrencyID RewardCurrencyID => rewardCurrencyID;
    }
}

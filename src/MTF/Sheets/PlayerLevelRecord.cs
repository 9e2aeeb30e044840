/*
 * One row of the player level table: each private field is filled from the sheet column named in
 * its Column attribute, and read-only properties expose it, so other code can read level data but
 * not change it.
 */
using System;
using Pelsara.Framework.Sheets;
using UnityEngine;

namespace Pelsara.MTF.Sheets
{
    /// <summary>
    /// The XP and rewards of one player level; the row index is the level index.
    /// </summary>
    [Serializable]
    public class PlayerLevelRecord
    {
        [SerializeField, Column(Name = "Coin Reward")]
        private int coinReward;

        [SerializeField, Column(Name = "Send To Tamatown Coin Reward")]
        private int sendToTamatownCoinReward;

        [SerializeField, Column(Name = "Send To Tamatown Diamond Reward")]
        private int sendToTamatownDiamondReward;

        /// <summary>
        /// Unlike the whole-number reward columns, this one is a float, so a fractional XP amount
        /// is kept as written.
        /// </summary>
        [SerializeField, Column(Name = "XP Required")]
        private float xpRequired;

        public int CoinReward => coinReward;
        public int SendToTamatownCoinReward => sendToTamatownCoinReward;
        public int SendToTamatownDiamondReward => sendToTamatownDiamondReward;
        public float XPRequired => xpRequired;
    }
}

/*
 * Serves per-level XP requirements and coin and diamond rewards from a worksheet through a lazily
 * loaded shared asset. Each static getter picks a row through the sheet's int indexer. The level
 * index therefore selects a row by position, and the rows must stay in level order for the getters
 * to match levels.
 */
using System;
using Pelsara.Framework.Sheets;
using UnityEngine;

namespace Pelsara.MTF.Sheets
{
    /// <summary>
    /// Player level XP and rewards, one row per level in level order.
    /// </summary>
    [Serializable]
    [CreateAssetMenu(fileName = nameof(PlayerLevelSheet), menuName = "Sheets/" + nameof(PlayerLevelSheet))]
    public class PlayerLevelSheet : Sheet<PlayerLevelRecord>
    {
        public override string DocumentUrl
        {
            get { return "https://docs.google.com/spreadsheets/d/SPREADSHEET_ID/edit?export=csv#gid=0"; }
        }

        public override string WorksheetName
        {
            get { return "Player Levels"; }
        }

        /// <summary>
        /// Cached after the first successful load; a failed load leaves it null, so the next access
        /// tries again.
        /// </summary>
        private static PlayerLevelSheet instance;

        public static PlayerLevelSheet Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = Resources.Load<PlayerLevelSheet>(typeof(PlayerLevelSheet).Name);
                    if (instance == null)
                    {
                        // Only logged; Instance then returns null and the static getters below
                        // throw when they read from it.
                        Debug.LogError("There is no PlayerLevelSheet asset! Or it is not located in resources");
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// The XP that takes the player from this level to the next.
        /// </summary>
        public static float GetXPRequired(int levelIndex)
        {
            // Every getter goes through Instance, so whichever is called first triggers the asset
            // load.
            return Instance[levelIndex].XPRequired;
        }

        public static int GetCoinReward(int levelIndex)
        {
            return Instance[levelIndex].CoinReward;
        }

        /// <summary>
        /// Same row lookup as the getters above, reading the reward column for sending the pet to
        /// Tamatown.
        /// </summary>
        public static int GetSendToTamatownCoinReward(int levelIndex)
        {
            return Instance[levelIndex].SendToTamatownCoinReward;
        }

        public static int GetSendToTamatownDiamondReward(int levelIndex)
        {
            return Instance[levelIndex].SendToTamatownDiamondReward;
        }
    }
}

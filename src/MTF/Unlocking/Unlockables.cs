using System.Collections.Generic;
using Pelsara.MTF.Gameplay.Food;
using Pelsara.MTF.General;
using Pelsara.MTF.Items.Town;
using Pelsara.MTF.Player;

namespace Pelsara.MTF.Unlocking
{
    /// <summary>
    /// Things that unlock at a player level (food and town items). Levels are level indexes, as
    /// PlayerData.LevelIndex.
    /// </summary>
    public static class Unlockables
    {
        /// <summary>
        /// Locked until the player reaches its level, unless the player paid to unlock it early.
        /// </summary>
        public static bool IsLocked(ILevelUnlockable unlockable)
        {
            PlayerData playerData = Singleton<PlayerData>.Instance;
            return playerData.LevelIndex < unlockable.UnlocksAtLevel && !playerData.IsPurchaseUnlocked(unlockable);
        }

        public static int DisplayUnlocksAtLevel(ILevelUnlockable unlockable)
        {
            return unlockable.UnlocksAtLevel + 1;
        }

        public static IList<ILevelUnlockable> GetUnlockablesForLevel(int levelIndex)
        {
            List<ILevelUnlockable> unlockables = new List<ILevelUnlockable>();
            AddUnlockablesForLevel(FoodItem.Values, levelIndex, unlockables);
            AddUnlockablesForLevel(TownItem.Values, levelIndex, unlockables);
            return unlockables;
        }

        private static void AddUnlockablesForLevel<T>(IList<T> items, int levelIndex, List<ILevelUnlockable> unlockables) where T : ILevelUnlockable
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].UnlocksAtLevel == levelIndex)
                {
                    unlockables.Add(items[i]);
                }
            }
        }
    }
}

/*
 * Classifies a level index against the player's current level index: lower is Unlocked, equal is
 * Current, higher is Locked. With the player at index 4, index 2 is Unlocked and index 6 is
 * Locked.
 */
using Pelsara.MTF.General;
using Pelsara.MTF.Player;

namespace Pelsara.MTF.UI.Leveling.LevelMap
{
    public static class LevelNodeStateUtility
    {
        public static LevelNodeState GetLevelNodeStateForLevel(int levelIndex)
        {
            if (levelIndex < PlayerData.Instance.LevelIndex)
            {
                return LevelNodeState.Unlocked;
            }

            if (levelIndex == PlayerData.Instance.LevelIndex)
            {
                return LevelNodeState.Current;
            }

            return LevelNodeState.Locked;
        }
    }
}

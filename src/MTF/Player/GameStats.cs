using Pelsara.MTF.General;

namespace Pelsara.MTF.Player
{
    /// <summary>
    /// Counts over the player's progress, read from the player data when asked.
    /// </summary>
    public class GameStats
    {
        public int MomentsCompletedCount
        {
            get { return PlayerData.MemorableMomentsCollectionData.CompletedCount; }
        }

        public int CareersCompletedCount
        {
            get { return Singleton<PlayerData>.Instance.CareersCompletedCount; }
        }

        public int TamagotchisUnlockedCount
        {
            get { return Singleton<PlayerData>.Instance.UnlockedTamagotchiIDs.Count; }
        }
    }
}

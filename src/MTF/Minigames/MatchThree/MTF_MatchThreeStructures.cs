/*
 * Value holders for match results: a trigger pairs a gem with a bonus, and a match group lists its
 * gems, the gem that sets it off and the bonus it yields.
 */
using System.Collections.Generic;

namespace Pelsara.MTF.Minigames.MatchThree
{
    /// <summary>
    /// As a struct this is copied on assignment, but the gem field still refers to the same Gem.
    /// </summary>
    public struct MatchThreeTriggerInfo
    {
        public Gem gem;
        public GemBonus bonus;

        public MatchThreeTriggerInfo(Gem gem, GemBonus bonus)
        {
            this.gem = gem;
            this.bonus = bonus;
        }
    }

    public class MatchThreeMatchGroup
    {
        public List<Gem> gems;
        public Gem triggerGem;
        public GemBonus bonus;

        public MatchThreeMatchGroup(List<Gem> gems, Gem triggerGem, GemBonus bonus)
        {
            this.gems = gems;
            this.triggerGem = triggerGem;
            this.bonus = bonus;
        }

        /// <summary>
        /// True if any gem in the group carries a bonus other than None; false for an empty list.
        /// </summary>
        public bool HasBonusGem()
        {
            for (int i = 0; i < gems.Count; i++)
            {
                if (gems[i].GemBonus == GemBonus.None)
                {
                    continue;
                }

                return true;
            }

            return false;
        }
    }
}

/*
 * Service contract for the daily challenge objective and its rewards.
 */
using Pelsara.Framework.Services;
using Pelsara.MTF.Objectives;

namespace Pelsara.MTF.Player
{
    [ServiceInterface]
    public interface IDailyChallengeService
    {
        MinigameObjective CurrentObjective { get; }

        /// <summary>
        /// Full reward list alongside the current one.
        /// </summary>
        DailyReward[] DailyRewards { get; }
        DailyReward CurrentReward { get; }
    }
}

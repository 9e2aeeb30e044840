using System;
using Pelsara.MTF.Objectives;

namespace Pelsara.MTF.Player
{
    /// <summary>
    /// The saved state of the daily challenge: today's objective and the reward track.
    /// </summary>
    [Serializable]
    public class DailyChallengeData
    {
        public long dayTicks;
        public MinigameObjective objective;
        public int completedDays;
        public bool hasObtainedToday;
    }
}

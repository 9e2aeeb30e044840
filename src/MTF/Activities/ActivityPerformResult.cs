/*
 * Carries the coins and XP gained from one activity attempt along with whether it happened at all,
 * so callers can test the result directly in an if and then read the gains.
 */
namespace Pelsara.MTF.Activities
{
    /// <summary>
    /// What performing an activity gave. Converts to false when the activity could not be
    /// performed.
    /// </summary>
    public class ActivityPerformResult
    {
        /// <summary>
        /// A shared result for every failed attempt, with zero coins and zero XP; its fields are
        /// read-only, so one instance serves all callers.
        /// </summary>
        public static readonly ActivityPerformResult Failed = new ActivityPerformResult(false, 0, 0f);

        private readonly bool performed;
        private readonly int coinsGainedAmount;
        private readonly float xpGained;

        public ActivityPerformResult(bool performed, int coinsGainedAmount, float xpGained)
        {
            this.performed = performed;
            this.coinsGainedAmount = coinsGainedAmount;
            this.xpGained = xpGained;
        }

        public int CoinsGainedAmount
        {
            get { return coinsGainedAmount; }
        }

        public float XPGained
        {
            get { return xpGained; }
        }

        /// <summary>
        /// A null result also converts to false, so callers test a null return and Failed the same
        /// way.
        /// </summary>
        public static implicit operator bool(ActivityPerformResult result)
        {
            return result != null && result.performed;
        }
    }
}

using Pelsara.MTF.Currencies;

namespace Pelsara.MTF.Player
{
    /// <summary>
    /// One day on the daily reward track: the player gets it by completing that day's challenge.
    /// </summary>
    public class DailyReward
    {
        private readonly DailyChallengeService service;
        private readonly int index;
        private readonly CurrencyID currencyID;
        private readonly int rewardAmount;

        public DailyReward(DailyChallengeService service, int index, CurrencyID currencyID, int rewardAmount)
        {
            this.service = service;
            this.index = index;
            this.currencyID = currencyID;
            this.rewardAmount = rewardAmount;
        }

        public int DisplayDayNumber
        {
            get { return index + 1; }
        }

        public int RewardAmount
        {
            get { return rewardAmount; }
        }

        public CurrencyID CurrencyID
        {
            get { return currencyID; }
        }

        public bool IsComplete
        {
            get { return index < service.CompletedDays; }
        }

        /// <summary>
        /// The day the next completed challenge pays.
        /// </summary>
        public bool IsCurrent
        {
            get { return index == service.CompletedDays; }
        }

        public void Obtain()
        {
            service.Obtain(this);
        }
    }
}

/*
 * Loads the saved state on first use and rolls it over when the local date changes.
 * CurrentObjective, CompletedDays and CurrentReward all go through UpdateDay first, so a read is
 * enough to start a new day. Obtain pays only the reward that CurrentReward returns at that
 * moment. The state is saved after each rollover, each reward and each progress report of the
 * objective.
 */
using System;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.General;
using Pelsara.MTF.Objectives;
using Pelsara.MTF.Sheets;

namespace Pelsara.MTF.Player
{
    /// <summary>
    /// Gives one minigame challenge a day, picked at random from the daily challenges sheet. Each
    /// day's completed challenge pays the next reward of the track from the daily rewards sheet;
    /// after the last one the track starts again.
    /// </summary>
    public class DailyChallengeService : AutoRegisterService<DailyChallengeService>, IDailyChallengeService
    {
        /// <summary>
        /// Key of the whole DailyChallengeData object in the save file.
        /// </summary>
        private const string SAVE_KEY = "DailyChallenge";

        /// <summary>
        /// Null until the first UpdateDay call loads it.
        /// </summary>
        private DailyChallengeData data;
        /// <summary>
        /// Built once from the sheet, one entry per row; the index is the day on the track.
        /// </summary>
        private DailyReward[] dailyRewards;

        public MinigameObjective CurrentObjective
        {
            get
            {
                UpdateDay();
                return data.objective;
            }
        }

        public DailyReward[] DailyRewards
        {
            get
            {
                if (dailyRewards == null)
                {
                    dailyRewards = new DailyReward[DailyRewardsSheet.Instance.Count];
                    for (int i = 0; i < dailyRewards.Length; i++)
                    {
                        DailyRewardRecord record = DailyRewardsSheet.Instance[i];
                        dailyRewards[i] = new DailyReward(this, i, record.CurrencyID, record.RewardCount);
                    }
                }
                return dailyRewards;
            }
        }

        /// <summary>
        /// Null unless today's challenge is complete and its reward not yet obtained.
        /// </summary>
        public DailyReward CurrentReward
        {
            get
            {
                MinigameObjective objective = CurrentObjective;
                if (objective == null || !objective.IsComplete || data.hasObtainedToday)
                {
                    return null;
                }
                // completedDays is always below the track length here. After the last reward it
                // equals the length, but hasObtainedToday then returns null, and the next day
                // resets it to 0. Example: with 7 rewards, obtaining day 7 sets completedDays to
                // 7, and tomorrow's rollover sets it back to 0.
                return DailyRewards[data.completedDays];
            }
        }

        public int CompletedDays
        {
            get
            {
                UpdateDay();
                return data.completedDays;
            }
        }

        public void Obtain(DailyReward reward)
        {
            // The comparison is by reference. A reward whose day is not current, or one asked for
            // before completion or after obtaining, meets a null or different CurrentReward and is
            // ignored.
            if (reward != CurrentReward)
            {
                return;
            }

            data.hasObtainedToday = true;
            data.completedDays++;
            reward.CurrencyID.Add(reward.RewardAmount);
            Save();

            VirtualTransactionEvents.SendAddCurrency(VirtualTransactionEvent.VirtualTransactionType.daily_challenge, reward.CurrencyID, reward.RewardAmount);
            AchievementEvent.Send(AchievementEvent.AchievmentType.daily_challenge, data.objective.AnalyticsName);
        }

        /// <summary>
        /// Loads the saved state once, and starts a new challenge when the day has changed.
        /// </summary>
        private void UpdateDay()
        {
            if (data == null)
            {
                data = new DailyChallengeData();
                SaveFile.GetObject(SAVE_KEY, ref data);
                // The progress handler is not part of the saved data, so a loaded objective must
                // be subscribed again.
                if (data.objective != null)
                {
                    data.objective.OnProgressEvent += OnObjectiveProgress;
                }
            }

            // A plain equality check against local midnight, so any other date rolls over, earlier
            // or later.
            long today = DateTime.Now.Date.Ticks;
            if (data.dayTicks == today)
            {
                return;
            }

            if (data.objective != null)
            {
                data.objective.Release();
            }

            // The track wraps only at a day change, never in the middle of a day.
            if (data.completedDays >= DailyRewards.Length)
            {
                data.completedDays = 0;
            }

            data.dayTicks = today;
            data.hasObtainedToday = false;
            // The pick is random each day and can repeat an earlier day's challenge.
            DailyChallengeRecord record = DailyChallengesSheet.Instance.Random();
            data.objective = (MinigameObjective)record.ObjectiveRecord.CreateInstance(ObjectiveSource.DailyChallenge);
            data.objective.OnProgressEvent += OnObjectiveProgress;
            Save();
        }

        private void OnObjectiveProgress(Objective objective)
        {
            // Saves on every progress report so that partial progress survives a restart.
            Save();
        }

        private void Save()
        {
            SaveFile.SetObject(SAVE_KEY, data);
        }
    }
}

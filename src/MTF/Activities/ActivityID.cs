using System;
using Pelsara.Framework.Enums;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.General;
using Pelsara.MTF.Player;
using Pelsara.MTF.Sheets;
using UnityEngine;

namespace Pelsara.MTF.Activities
{
    /// <summary>
    /// Something the pet does that fills one of its needs (its StatType). The rules come from the
    /// activity's row in ActivitySheet: when the need is low enough to allow it, what the other
    /// needs must be at least, what it costs them, and the coins and XP it gives.
    /// </summary>
    public class ActivityID : EnumItem
    {
        [SerializeField] private StatType statType;

        private static ActivityIDs values;
        private static ActivityID eating;
        private static ActivityID pooping;
        private static ActivityID cleanupDropping;
        private static ActivityID sleeping;
        private static ActivityID playing;
        private static ActivityID bathing;

        public event Action OnPerformed;

        /// <summary>
        /// The need this activity fills.
        /// </summary>
        public StatType StatType
        {
            get { return statType; }
        }

        /// <summary>
        /// The need is below the level at which the activity is allowed.
        /// </summary>
        public bool CheckIfAllowedBasedOnStat()
        {
            return statType.Value < ActivitySheet.GetAllowedWhenStatValueBelow(this);
        }

        /// <summary>
        /// Allowed by its own need, and the pet has at least the minimum of the others.
        /// </summary>
        public bool CheckIfCanPerform()
        {
            return CheckIfAllowedBasedOnStat()
                && StatType.Sleepiness.Value >= ActivitySheet.GetMinimumSleepiness(this)
                && StatType.Urgency.Value >= ActivitySheet.GetMinimumUrgency(this)
                && StatType.Hunger.Value >= ActivitySheet.GetMinimumHunger(this);
        }

        public float GetXPBasedOnIncrease(float increase)
        {
            return increase * ActivitySheet.GetXPGain(this);
        }

        /// <summary>
        /// Raises the activity's need by statGain, takes the activity's costs off the other needs,
        /// and gives its coins and the XP for the gain (the gain actually made, as the need stops
        /// at 1, unless IgnoreActualGain). Fails, changing nothing, when the activity cannot be
        /// performed.
        /// </summary>
        public ActivityPerformResult Perform(float statGain = 0f, ActivityPerformOptions options = 0)
        {
            if ((options & ActivityPerformOptions.SkipCanPerformCheck) == 0 && !CheckIfCanPerform())
            {
                return ActivityPerformResult.Failed;
            }

            float lastValue = statType.Value;
            if (statGain != 0f)
            {
                statType.SetValue(lastValue + statGain);
            }
            float newValue = statType.Value;
            float gain = (options & ActivityPerformOptions.IgnoreActualGain) != 0 ? statGain : newValue - lastValue;

            PayCost(StatType.Sleepiness, ActivitySheet.GetSleepinessCost(this));
            PayCost(StatType.Urgency, ActivitySheet.GetUrgencyCost(this));
            PayCost(StatType.Hunger, ActivitySheet.GetHungerCost(this));
            PayCost(StatType.Dirty, ActivitySheet.GetDirtyCost(this));

            int coins = 0;
            float xp = 0f;
            if ((options & ActivityPerformOptions.IgnoreRewards) == 0)
            {
                coins = ActivitySheet.GetCoinGain(this);
                xp = GetXPBasedOnIncrease(gain);
                if (coins > 0)
                {
                    CurrencyID.Coins.Add(coins);
                }
                Singleton<PlayerData>.Instance.AddXP(xp);
            }

            if ((options & ActivityPerformOptions.SkipSendingAnalytics) == 0)
            {
                SendCaringEvent(lastValue, newValue);
            }

            if ((options & ActivityPerformOptions.SkipSavingPlayerData) == 0)
            {
                Singleton<PlayerData>.Instance.Save();
            }

            OnPerformed?.Invoke();
            return new ActivityPerformResult(true, coins, xp);
        }

        private static void PayCost(StatType statType, float cost)
        {
            if (cost != 0f)
            {
                statType.Decrease(cost);
            }
        }

        private void SendCaringEvent(float lastValue, float newValue)
        {
            if (this == Eating)
                CaringEvent.Send(CaringEvent.ActionName.eating, lastValue, newValue);
            else if (this == Pooping)
                CaringEvent.Send(CaringEvent.ActionName.pooping, lastValue, newValue);
            else if (this == CleanupDropping)
                CaringEvent.Send(CaringEvent.ActionName.collect_poo, lastValue, newValue);
            else if (this == Sleeping)
                CaringEvent.Send(CaringEvent.ActionName.sleeping, lastValue, newValue);
            else if (this == Bathing)
                CaringEvent.Send(CaringEvent.ActionName.bathing_shower, lastValue, newValue);
        }

        public static ActivityIDs Values
        {
            get
            {
                if (values == null)
                {
                    values = (ActivityIDs)EnumRegistry.GetEnum("5ca5b6901cb158d387cca17a195a2bb8");
                }
                return values;
            }
        }

        public static ActivityID Eating
        {
            get
            {
                if (eating == null && Values != null)
                {
                    eating = (ActivityID)Values.GetEnumItem("56039892c4b056248e839b2332b51175");
                }
                return eating;
            }
        }

        public static ActivityID Pooping
        {
            get
            {
                if (pooping == null && Values != null)
                {
                    pooping = (ActivityID)Values.GetEnumItem("82c41538973e551fade4a133be45f566");
                }
                return pooping;
            }
        }

        public static ActivityID CleanupDropping
        {
            get
            {
                if (cleanupDropping == null && Values != null)
                {
                    cleanupDropping = (ActivityID)Values.GetEnumItem("7861413899a652869aed75e139e4ed3d");
                }
                return cleanupDropping;
            }
        }

        public static ActivityID Sleeping
        {
            get
            {
                if (sleeping == null && Values != null)
                {
                    sleeping = (ActivityID)Values.GetEnumItem("3e014430b8b155a28462269436e36a1c");
                }
                return sleeping;
            }
        }

        public static ActivityID Playing
        {
            get
            {
                if (playing == null && Values != null)
                {
                    playing = (ActivityID)Values.GetEnumItem("74b517ae4be05b2591a1f44f6875640f");
                }
                return playing;
            }
        }

        public static ActivityID Bathing
        {
            get
            {
                if (bathing == null && Values != null)
                {
                    bathing = (ActivityID)Values.GetEnumItem("bfeb1250065d3645dac603396ad75393");
                }
                return bathing;
            }
        }
    }
}

/*
 * Gathers the game's global tuning values into one serializable record: timings and limits for
 * hints, droppings, egg opening, pooping, sleeping, gifts, happiness, telegraphing, moments,
 * currency conversion, minigames and notifications. Each private field is filled through its
 * Column mapping and exposed by a read-only property, so code outside the class can read a value
 * but never change it.
 */
using UnityEngine;
using System;
using Pelsara.Framework.Sheets;
using Pelsara.Framework.Attributes;

namespace Pelsara.MTF.Sheets
{
    /// <summary>
    /// A single row of settings rather than a keyed list. Nothing in this class checks ranges or
    /// signs, so only the worksheet decides whether a duration, for example, is positive.
    /// </summary>
    [Serializable]
    public class GeneralRecord
    {
        /// <summary>
        /// Column names take a "Group.Setting" form, and the field names drop the dot and join the
        /// two parts, so "Hints.ShowInterval" becomes hintsShowInterval.
        /// </summary>
        [SerializeField]
        [Column(Name = "Hints.ShowInterval")]
        private float hintsShowInterval;

        [SerializeField]
        [Column(Name = "Hints.ShowDuration")]
        private float hintsShowDuration;

        [SerializeField]
        [Column(Name = "Hints.MaximumHungerValue")]
        private float hintsMaximumHungerValue;

        [SerializeField]
        [Column(Name = "Hints.ChanceExponent")]
        private float hintsChanceExponent;

        [SerializeField]
        [Column(Name = "Hints.ConsistencyDuration")]
        private float hintsConsistencyDuration;

        [SerializeField]
        [Column(Name = "Droppings.RespawnDuration")]
        private float droppingsRespawnDuration;

        /// <summary>
        /// The egg-opening tap count and XP gain are whole numbers, unlike the float XP gain in
        /// food records.
        /// </summary>
        [SerializeField]
        [Column(Name = "EggOpening.TapCount")]
        private int eggOpeningTapCount;

        [SerializeField]
        [Column(Name = "EggOpening.XPGain")]
        private int eggOpeningXPGain;

        /// <summary>
        /// Progress per tap, the decrease delay and the decrease per second are all floats, so
        /// progress can move in fractional steps.
        /// </summary>
        [SerializeField]
        [Column(Name = "Pooping.ProgressPerTap")]
        private float poopingProgressPerTap;

        [SerializeField]
        [Column(Name = "Pooping.ProgressDecreaseDelay")]
        private float poopingProgressDecreaseDelay;

        [SerializeField]
        [Column(Name = "Pooping.ProgressDecreasePerSecond")]
        private float poopingProgressDecreasePerSecond;

        [SerializeField]
        [Column(Name = "Sleeping.AllowBuyingEnergyWhenBelow")]
        private float sleepingAllowBuyingEnergyWhenBelow;

        [SerializeField]
        [Column(Name = "Sleeping.DiamondsEnergyBuyCost")]
        private int sleepingDiamondsEnergyBuyCost;

        /// <summary>
        /// Stored as float hours, so 0.5 gives thirty minutes.
        /// </summary>
        [SerializeField]
        [Column(Name = "Gift.TimeBetweenGiftsInHours")]
        private float giftTimeBetweenGiftsInHours;

        /// <summary>
        /// Three separate bracket amounts, each in its own column; the code that reads them chooses
        /// between them.
        /// </summary>
        [SerializeField]
        [Column(Name = "Gift.CoinsPerGiftBracket1")]
        private int giftCoinsPerGiftBracket1;

        [SerializeField]
        [Column(Name = "Gift.CoinsPerGiftBracket2")]
        private int giftCoinsPerGiftBracket2;

        [SerializeField]
        [Column(Name = "Gift.CoinsPerGiftBracket3")]
        private int giftCoinsPerGiftBracket3;

        [SerializeField]
        [Column(Name = "Happiness.IncreasePerTap")]
        private float happinessIncreasePerTap;

        [SerializeField]
        [Column(Name = "Happiness.IncreasePerMinigameCoinEarned")]
        private float happinessIncreasePerMinigameCoinEarned;

        [SerializeField]
        [Column(Name = "Happiness.IncreasePerRubSecond")]
        private float happinessIncreasePerRubSecond;

        [SerializeField]
        [Column(Name = "Telegraphing.Threshold")]
        private float telegraphingThreshold;

        /// <summary>
        /// The Moments durations are int fields, so they hold whole minutes only; a value such as
        /// 2.5 cannot be stored.
        /// </summary>
        [SerializeField]
        [Column(Name = "Moments.TimeForNewMomentMinutes")]
        private int momentsTimeForNewMomentMinutes;

        [SerializeField]
        [Column(Name = "Moments.CompletedMomentDurationMinutes")]
        private int momentsCompletedMomentDurationMinutes;

        [SerializeField]
        [Column(Name = "Moments.DurationAfterCompletionMinutes")]
        private int momentsDurationAfterCompletionMinutes;

        /// <summary>
        /// Kept as a float, so a non-integer ratio is allowed, and nothing here rounds it.
        /// </summary>
        [SerializeField]
        [Column(Name = "CurrencyConversion.DiamondToCoin")]
        private float currencyConversionDiamondToCoin;

        [SerializeField]
        [Column(Name = "Minigames.SleepinessAdRefillLevel")]
        private float minigamesSleepinessAdRefillLevel;

        /// <summary>
        /// Stored as float hours, so 1.5 gives ninety minutes.
        /// </summary>
        [SerializeField]
        [Column(Name = "Notifications.ComeBackDurationInHours")]
        private float notificationsComeBackDurationInHours;

        /// <summary>
        /// Each property is an expression-bodied getter over its field, so every read returns the
        /// value last loaded into the record.
        /// </summary>
        public float HintsShowInterval => hintsShowInterval;
        public float HintsShowDuration => hintsShowDuration;
        public float HintsMaximumHungerValue => hintsMaximumHungerValue;
        public float HintsChanceExponent => hintsChanceExponent;
        public float HintsConsistencyDuration => hintsConsistencyDuration;
        public float DroppingsRespawnDuration => droppingsRespawnDuration;
        public int EggOpeningTapCount => eggOpeningTapCount;
        public int EggOpeningXPGain => eggOpeningXPGain;
        public float PoopingProgressPerTap => poopingProgressPerTap;
        public float PoopingProgressDecreaseDelay => poopingProgressDecreaseDelay;
        public float PoopingProgressDecreasePerSecond => poopingProgressDecreasePerSecond;
        public float SleepingAllowBuyingEnergyWhenBelow => sleepingAllowBuyingEnergyWhenBelow;
        public int SleepingDiamondsEnergyBuyCost => sleepingDiamondsEnergyBuyCost;
        public float GiftTimeBetweenGiftsInHours => giftTimeBetweenGiftsInHours;
        public int GiftCoinsPerGiftBracket1 => giftCoinsPerGiftBracket1;
        public int GiftCoinsPerGiftBracket2 => giftCoinsPerGiftBracket2;
        public int GiftCoinsPerGiftBracket3 => giftCoinsPerGiftBracket3;
        public float HappinessIncreasePerTap => happinessIncreasePerTap;
        public float HappinessIncreasePerMinigameCoinEarned => happinessIncreasePerMinigameCoinEarned;
        public float HappinessIncreasePerRubSecond => happinessIncreasePerRubSecond;
        public float TelegraphingThreshold => telegraphingThreshold;
        public int MomentsTimeForNewMomentMinutes => momentsTimeForNewMomentMinutes;
        public int MomentsCompletedMomentDurationMinutes => momentsCompletedMomentDurationMinutes;
        public int MomentsDurationAfterCompletionMinutes => momentsDurationAfterCompletionMinutes;
        public float CurrencyConversionDiamondToCoin => currencyConversionDiamondToCoin;
        public float MinigamesSleepinessAdRefillLevel => minigamesSleepinessAdRefillLevel;
        public float NotificationsComeBackDurationInHours => notificationsComeBackDurationInHours; 
    }
}

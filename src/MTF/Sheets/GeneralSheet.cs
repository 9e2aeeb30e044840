/*
 * Makes global tuning values reachable as static properties such as
 * GeneralSheet.Hints.ShowInterval, with no sheet reference needed. Each nested class forwards to
 * one field of Record, the record at index 0 of the asset that Instance loads from Resources on
 * first use. Nothing but the asset is cached, so every property read goes through Instance and the
 * record lookup again.
 */
using System;
using Pelsara.Framework.Sheets;
using UnityEngine;

namespace Pelsara.MTF.Sheets
{
    /// <summary>
    /// Global tuning values: a transposed worksheet with one column of values, read as a single
    /// GeneralRecord and offered in groups named after the column prefixes.
    /// </summary>
    [Serializable]
    [CreateAssetMenu(fileName = nameof(GeneralSheet), menuName = "Sheets/" + nameof(GeneralSheet))]
    public class GeneralSheet : Sheet<GeneralRecord>
    {
        public override string DocumentUrl
        {
            get { return "https://docs.google.com/spreadsheets/d/SPREADSHEET_ID/edit?export=csv#gid=0"; }
        }

        public override string WorksheetName
        {
            get { return "General"; }
        }

        public override bool IsTransposed
        {
            get { return true; }
        }

        private static GeneralSheet instance;

        public static GeneralSheet Instance
        {
            get
            {
                // Unity's null test also treats a destroyed asset as missing and reloads it; a
                // failed load leaves the field null and is retried, with a new error, on the next
                // access.
                if (instance == null)
                {
                    instance = Resources.Load<GeneralSheet>(typeof(GeneralSheet).Name);
                    if (instance == null)
                    {
                        Debug.LogError("There is no GeneralSheet asset! Or it is not located in resources");
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Only index 0 is read, so rows after the first never reach any of the accessors below.
        /// </summary>
        private static GeneralRecord Record
        {
            get { return Instance[0]; }
        }

        /// <summary>
        /// Each group forwards by prefix; for example, Hints.ShowInterval returns
        /// Record.HintsShowInterval unchanged.
        /// </summary>
        public static class Hints
        {
            public static float ShowInterval => Record.HintsShowInterval;
            public static float ShowDuration => Record.HintsShowDuration;
            public static float MaximumHungerValue => Record.HintsMaximumHungerValue;
            public static float ChanceExponent => Record.HintsChanceExponent;
            public static float ConsistencyDuration => Record.HintsConsistencyDuration;
        }

        public static class Droppings
        {
            public static float RespawnDuration => Record.DroppingsRespawnDuration;
        }

        /// <summary>
        /// Amounts such as XP, diamonds and coins, and the minute counts under Moments, are int;
        /// every other value here is float.
        /// </summary>
        public static class EggOpening
        {
            public static int XPGain => Record.EggOpeningXPGain;
        }

        public static class Pooping
        {
            public static float ProgressPerTap => Record.PoopingProgressPerTap;
            public static float ProgressDecreaseDelay => Record.PoopingProgressDecreaseDelay;
            public static float ProgressDecreasePerSecond => Record.PoopingProgressDecreasePerSecond;
        }

        public static class Sleeping
        {
            public static float AllowBuyingEnergyWhenBelow => Record.SleepingAllowBuyingEnergyWhenBelow;
            public static int DiamondsEnergyBuyCost => Record.SleepingDiamondsEnergyBuyCost;
        }

        public static class Gift
        {
            /// <summary>
            /// The units are in the names, hours here and minutes under Moments, so convert before
            /// mixing them with other timers.
            /// </summary>
            public static float TimeBetweenGiftsInHours => Record.GiftTimeBetweenGiftsInHours;
            /// <summary>
            /// The three bracket amounts are independent columns; nothing here orders or bounds
            /// them.
            /// </summary>
            public static int CoinsPerGiftBracket1 => Record.GiftCoinsPerGiftBracket1;
            public static int CoinsPerGiftBracket2 => Record.GiftCoinsPerGiftBracket2;
            public static int CoinsPerGiftBracket3 => Record.GiftCoinsPerGiftBracket3;
        }

        public static class Telegraphing
        {
            public static float Threshold => Record.TelegraphingThreshold;
        }

        public static class Moments
        {
            public static int TimeForNewMomentMinutes => Record.MomentsTimeForNewMomentMinutes;
            public static int CompletedMomentDurationMinutes => Record.MomentsCompletedMomentDurationMinutes;
            public static int DurationAfterCompletionMinutes => Record.MomentsDurationAfterCompletionMinutes;
        }

        public static class Minigames
        {
            /// <summary>
            /// This stays among the global values; per-game tuning lives in MinigameSettingsSheet.
            /// </summary>
            public static float SleepinessAdRefillLevel => Record.MinigamesSleepinessAdRefillLevel;
        }
    }
}

/*
 * Tracks one tamagotchi need as a value between 0 and 1 without ticking it. It stores the last set
 * value and its UTC time, and each read derives the current value from the elapsed time, draining
 * or recharging at rates read from the stat types sheet. Every SetValue restarts that line from
 * now and dispatches OnValueSet. Pausing and quitting store the value at that moment as
 * LastPauseValue, and resuming dispatches OnValueSet so listeners refresh.
 */
using Pelsara.Framework.Core;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.UnityExtensions;
using Pelsara.MTF.Core;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Sheets;
using System;
using UnityEngine;
using static Pelsara.Framework.Logging.DebugOnly;

namespace Pelsara.MTF.Gameplay.Statistics
{
    [TweakableClass("Stats", TitleProperty = nameof(TweakTitle))]
    public class Stat
    {
        [SerializeField] private StatType statType;

        /// <summary>
        /// With the timestamp, these define the current value; the durations are not serialized and
        /// are read from the sheet instead.
        /// </summary>
        [SerializeField] private float lastSetValue;
        [SerializeField] private DateTime lastSetValueTimestamp;

        [SerializeField] private float lastPauseValue;

        [SerializeField] private StatFillType fillType;

        private Events.Event onValueSet;

        private bool isInitialized;

        private float drainDuration;
        private float rechargeDuration;





        public Stat(StatType statType)
        {
            this.onValueSet = new Events.Event(this);

            this.statType = statType;
            this.lastSetValue = 1.0f;
            this.lastSetValueTimestamp = DateTime.UtcNow;
        }

        public StatType StatType { get { return statType; } }

        public bool OnlyUpdateGUIWhenVisible { get { return statType.OnlyUpdateGUIWhenVisible; } }

        public StatFillType FillType { get { return fillType; } }

        public event Action OnValueSet
        {
            [SuppressDebugging]
            add { this.onValueSet += value; }
            [SuppressDebugging]
            remove { this.onValueSet -= value; }
        }

        [TweakableField]
        public float Value { get { return GetValue(); } }
        [TweakableField]
        public float LastPauseValue { get { return lastPauseValue; } }

        [TweakableField]
        public float ValueUnclamped { get { return GetValueUnclamped(); } }






        //this call is deferred to ensure sheets are initialized correctly
        private void Initialize()
        {
            // The first call always reads the durations and subscribes to pause events. Later
            // calls re-read the durations only once sheets have been downloaded, so downloaded
            // values replace earlier ones.
            if (isInitialized && !SheetDownloader.HasDownloadedSheets)
            {
                return;
            }

            drainDuration = StatTypesSheet.GetRunoutDuration(statType);
            rechargeDuration = StatTypesSheet.GetRechargeDuration(statType);

            if (isInitialized)
            {
                return;
            }

            ApplicationServices.OnApplicationPauseEvent += OnApplicationPause;

            isInitialized = true;
        }

        private void OnApplicationPause(bool paused)
        {
            if (!paused)
            {
                onValueSet.Dispatch();
            }

            if (paused)
            {
                lastPauseValue = Value;
            }
        }

        public void OnBeforeQuit()
        {
            lastPauseValue = Value;
        }

        private float GetValueUnclamped()
        {
            Initialize();

            var now = DateTime.UtcNow;
            // Seconds since the last SetValue, lengthened by any GoForwardInTime shift.
            var elapsedSecondsAfterPause = (float)(now - lastSetValueTimestamp).TotalSeconds;

            switch (fillType)
            {
                case StatFillType.Draining:
                    if (!StatType.CanDecrease)
                    {
                        return lastSetValue;
                    }
                    // Linear drain: a lastSetValue of 0.8 with a 3600 s drainDuration gives 0.3
                    // after 1800 s. While decrease is disabled, the value stays at lastSetValue.
                    return lastSetValue - (elapsedSecondsAfterPause / drainDuration);
                case StatFillType.Recharging:
                    // Linear recharge that may exceed 1 here: 0.8 after 1800 s of a 3600 s
                    // recharge gives 1.3, which Value clamps to 1.
                    return lastSetValue + (elapsedSecondsAfterPause / rechargeDuration);
                default:
                    throw new NotImplementedException($"Unknown fillType '{fillType}'");
            }
        }

        private float GetValue()
        {
            return GetValueUnclamped().Clamp01();
        }

        public void GoForwardInTime(float seconds)
        {
            // Moves the timestamp back so the elapsed time grows by the given seconds without
            // touching the stored value.
            this.lastSetValueTimestamp -= TimeSpan.FromSeconds(seconds);
            onValueSet.Dispatch();
        }

        public void SetValue(float value)
        {
            this.lastSetValueTimestamp = DateTime.UtcNow;
            // Clamped to 0..1, so a negative result passed in from a decrease is stored as 0.
            this.lastSetValue = value.Clamp01();
            onValueSet.Dispatch();
        }

        public void SetFillType(StatFillType fillType)
        {
            // Freezes the progress made under the old fill type at its current value; without this
            // step, the whole time since the last set would be recomputed at the new rate.
            SetValue(Value);
            this.fillType = fillType;
        }

        //only valid when recharging
        public float GetRemainingRechargeTime()
        {
            if (fillType != StatFillType.Recharging)
            {
                return float.NaN;
            }

            // Time until full at the recharge rate: a value of 0.25 with a 3600 s duration gives
            // 2700 s.
            return (1.0f - GetValue()) * rechargeDuration;
        }

        public float GetRemainingDrainTime()
        {
            if (fillType != StatFillType.Draining)
            {
                return float.NaN;
            }

            // Time until empty: the clamped value times the drain duration.
            return GetValue() * drainDuration;
        }

        public float GetChangeSinceLastSet()
        {
            // Negative while draining and positive while recharging, as long as the clamp does not
            // cut in.
            return Value - lastSetValue;
        }

        private string TweakTitle { get { return "Tamagotchi " + statType.Name; } }



        [TweakAction]
        private void Fill()
        {
            SetValue(1.0f);
        }

        [TweakAction]
        private void Empty()
        {
            SetValue(0.0f);
        }

        public void ResetToStartValue()
        {
            SetValue(StatTypesSheet.GetStartingValue(statType));
        }


        public override string ToString()
        {
            return statType.Name;
        }
    }
}

/*
 * Defines one kind of tamagotchi need as an enum item asset that carries its GUI and animation
 * options. Value, SetValue and Decrease expose the active tamagotchi's stat of this type, and all
 * of them go through ActiveTamagotchi's Stats. Draining can be held back until a tutorial is
 * complete: OnEnable sets CanDecrease, and tutorial completion re-sets the value before enabling
 * the drain. Static accessors look up the StatTypes registry and the five known items by fixed
 * identifiers, and cache each result once found.
 */
using UnityEngine;
using Pelsara.MTF.Core;
using Pelsara.Framework.Enums;
using Pelsara.MTF.Animations;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.General;
using Pelsara.MTF.Sheets;

namespace Pelsara.MTF.Gameplay.Statistics
{
    public class StatType : EnumItem
    {
        [SerializeField]
        [TamagotchiAnimatorParameter(AnimatorControllerParameterType.Bool)]
        private string telegraphAnimatorParameter;

        [SerializeField] private bool onlyUpdateGUIWhenVisible;
        [SerializeField] private TutorialID enableDecreaseAfterTutorial;

        /// <summary>
        /// Not serialized, so it is recomputed in OnEnable instead of being kept in the asset.
        /// </summary>
        [System.NonSerialized]
        private bool canDecrease;
        
        private static StatTypes values;

        private static StatType urgency;
        private static StatType hunger;
        private static StatType sleepiness;
        private static StatType happiness;
        private static StatType dirty;

        public string TelegraphAnimatorParameter { get { return telegraphAnimatorParameter; } }

        public bool OnlyUpdateGUIWhenVisible { get { return onlyUpdateGUIWhenVisible; } }

        public bool CanDecrease { get { return canDecrease; } }

        public float Value
        {
            // Reads the stat of the currently active tamagotchi; a type missing from its Stats
            // throws from the dictionary lookup.
            get { return Singleton<ActiveTamagotchi>.Instance.Stats[this].Value; }
        }
        public float ValueUnclamped
        {
            get { return Singleton<ActiveTamagotchi>.Instance.Stats[this].ValueUnclamped; }
        }
        public float LastPauseValue
        {
            get { return Singleton<ActiveTamagotchi>.Instance.Stats[this].LastPauseValue; }
        }

        public bool CanTelegraph
        {
            get
            {
                if (string.IsNullOrEmpty(telegraphAnimatorParameter))
                {
                    return false;
                }

                // Telegraphs only for types with an animator parameter, and only while the clamped
                // value is below the sheet threshold.
                return (Value < GeneralSheet.Telegraphing.Threshold);
            }
        }

        public void SetValue(float value)
        {
            Singleton<ActiveTamagotchi>.Instance.Stats[this].SetValue(value);
        }

        public void Decrease(float value)
        {
            // Subtracts from the clamped value, and Stat.SetValue clamps the result, so decreasing
            // past empty stops at 0.
            Singleton<ActiveTamagotchi>.Instance.Stats[this].SetValue(Value - value);
        }

        void OnEnable()
        {
            // Decrease is allowed unless a tutorial is set and still incomplete.
            canDecrease = true;

            if (enableDecreaseAfterTutorial == null)
            {
                return;
            }

            if (!enableDecreaseAfterTutorial.IsComplete)
            {
                canDecrease = false;
                enableDecreaseAfterTutorial.OnCompleteEvent += OnTutorialComplete;
            }
        }

        void OnTutorialComplete()
        {
            // While decrease was off, Value stayed at the last set value, so re-setting it here
            // restarts the drain from this moment. For example, a value set to 0.9 two hours
            // earlier stays at 0.9 instead of losing two hours of drain at once.
            SetValue(Value);
            canDecrease = true;
        }

        void OnDisable()
        {
            if (enableDecreaseAfterTutorial == null)
            {
                return;
            }

            // Removes the completion handler that OnEnable may have added.
            enableDecreaseAfterTutorial.OnCompleteEvent -= OnTutorialComplete;
        }

        public static StatTypes Values
        {
            get
            {
                // Resolved on first use and cached once non-null.
                if (values == null)
                {
                    values = (StatTypes)EnumRegistry.GetEnum("37ad00fe62cd4e8459ff0fdf7b5f8f14");
                }

                return values;
            }
        }

        public static StatType Urgency
        {
            get
            {
                // Stays null while the registry is unavailable and is retried on the next read;
                // the other named accessors follow the same pattern.
                if (urgency == null && Values != null)
                {
                    urgency = (StatType)(Values.GetEnumItem("d1b51af28f04042429023c6b07266575"));
                }
                return urgency;
            }
        }

        public static StatType Hunger
        {
            get
            {
                if (hunger == null && Values != null)
                {
                    hunger = (StatType)(Values.GetEnumItem("84516614fdbe1854787e8aeb6a501758"));
                }
                return hunger;
            }
        }

        public static StatType Sleepiness
        {
            get
            {
                if (sleepiness == null && Values != null)
                {
                    sleepiness = (StatType)(Values.GetEnumItem("ff72e91563306c74aa2f7e06b9bdd3b2"));
                }
                return sleepiness;
            }
        }

        public static StatType Happiness
        {
            get
            {
                if (happiness == null && Values != null)
                {
                    happiness = (StatType)(Values.GetEnumItem("3a729c592d496794ca64887363cec0f9"));
                }
                return happiness;
            }
        }

        public static StatType Dirty
        {
            get
            {
                if (dirty == null && Values != null)
                {
                    dirty = (StatType)(Values.GetEnumItem("c5ab6ee79e725cd4bae24b860ba016fd"));
                }
                return dirty;
            }
        }
    }
}

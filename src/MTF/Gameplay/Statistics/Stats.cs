/*
 * Holds one Stat per entry in StatType.Values, keyed by type, and applies bulk operations by
 * walking that list in order. Each Stat is registered with the tweak panel as it is created. The
 * tweak actions move every stat's clock forward by a fixed time or fill every stat.
 */
using System.Collections.Generic;
using Pelsara.Framework.Services;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.UnityExtensions;
using Pelsara.MTF.Core;
using UnityEngine;
using static Pelsara.Framework.Services.Services;
using Pelsara.Framework.Debugging;

namespace Pelsara.MTF.Gameplay.Statistics
{
    [TweakableClass("Stats")]
    public class Stats
    {
        [SerializeField] private Dictionary<StatType, Stat> stats = new Dictionary<StatType, Stat>();

        public Stats()
        {
            for (int i = 0; i < StatType.Values.Count; i++)
            {
                StatType statType = StatType.Values[i];
                // Each new Stat starts full, timed from now.
                stats[statType] = new Stat(statType);

                TweakPanel.RegisterTweakableObject(stats[statType]);
            }
        }


        [TweakAction]
        private void GoForwardInTime3Hours()
        {
            // 3 × 60 × 60 = 10800 seconds.
            GoForwardInTime(3 * 60 * 60);
        }
        [TweakAction]
        private void GoForwardInTime1Hour()
        {
            GoForwardInTime(60 * 60);
        }
        [TweakAction]
        private void GoForwardInTime10Minutes()
        {
            GoForwardInTime(10 * 60);
        }

        [TweakAction]
        public void FillAll()
        {
            for (int i = 0; i < StatType.Values.Count; i++)
            {
                StatType statType = StatType.Values[i];
                stats[statType].SetValue(1);
            }
        }

        //subtracts seconds from the stat-statTimestamp
        private void GoForwardInTime(float seconds)
        {
            for (int i = 0; i < StatType.Values.Count; i++)
            {
                StatType statType = StatType.Values[i];
                // Each stat moves its own timestamp back, so every drain and recharge advances by
                // the same amount of time.
                stats[statType].GoForwardInTime(seconds);
            }
        }

        public Stat this[StatType statType]
        {
            get
            {
                // Throws KeyNotFoundException for a type that was not in StatType.Values when this
                // object was built.
                return stats[statType];
            }
        }

        public void ResetAll()
        {
            for (int i = 0; i < StatType.Values.Count; i++)
            {
                StatType statType = StatType.Values[i];
                // Uses each type's starting value from the sheet, clamped by SetValue.
                stats[statType].ResetToStartValue();
            }
        }

        public void OnBeforeQuit()
        {
            for (int i = 0; i < StatType.Values.Count; i++)
            {
                StatType statType = StatType.Values[i];
                // Records each stat's current value as its pause value before quitting.
                stats[statType].OnBeforeQuit();
            }
        }
    }
}

using System;
using Pelsara.Framework.Sheets;
using Pelsara.MTF.Gameplay.Statistics;
using UnityEngine;

namespace Pelsara.MTF.Sheets
{
    /// <summary>
    /// How a stat starts and how fast it runs out and recharges (durations in seconds from
    /// full to empty and back).
    /// </summary>
    [Serializable]
    public class StatTypesRecord
    {
        [SerializeField, Column(Name = "StatType")]
        private StatType statType;

        [SerializeField, Column(Name = "Starting Value")]
        private float startingValue;

        [SerializeField, Column(Name = "Runout Duration")]
        private float runoutDuration;

        [SerializeField, Column(Name = "Recharge Duration")]
        private float rechargeDuration;

        public StatType StatType => statType;
        public float StartingValue => startingValue;
        public float RunoutDuration => runoutDuration;
        public float RechargeDuration => rechargeDuration;
    }
}

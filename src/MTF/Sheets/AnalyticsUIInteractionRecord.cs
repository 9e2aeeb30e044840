using System;
using Pelsara.Framework.Sheets;
using UnityEngine;

namespace Pelsara.MTF.Sheets
{
    /// <summary>
    /// A UI interaction that analytics reports: the analytics ID of the window it starts from
    /// and of its target.
    /// </summary>
    [Serializable]
    public class AnalyticsUIInteractionRecord
    {
        [SerializeField, Column(Name = "Sources")]
        private string sources;

        [SerializeField, Column(Name = "Targets", Optional = true)]
        private string targets;

        public string Sources => sources;
        public string Targets => targets;
    }
}

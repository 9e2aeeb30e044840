/*
 * Holds one row of the FTUE analytics worksheet, binding step number, level, name, UI type,
 * description and comment to columns by header name. Rows are keyed by stepLevel rather than
 * stepNumber.
 */
using System;
using Pelsara.Framework.Attributes;
using UnityEngine;
using Pelsara.Framework.Sheets;
#pragma warning disable 649

namespace Pelsara.MTF.Sheets
{
    [Serializable]
    public class AnalyticsFTUERecord
    {
        [SerializeField, Column(Name = "stepNumber")]
        private int stepNumber;
        public int StepNumber { get { return stepNumber; } }

        [SerializeField, Column(Name = "stepLevel", IsPrimaryKey = true)]
        private string stepLevel;
        public string StepLevel { get { return stepLevel; } }

        [SerializeField, Column(Name = "stepName")]
        private string stepName;
        public string StepName { get { return stepName; } }

        [SerializeField, Column(Name = "uiType")]
        private string uiType;
        public string UiType { get { return uiType; } }

        [SerializeField, Column(Name = "Description")]
        private string description;
        public string Description { get { return description; } }

        [SerializeField, Column(Name = "Comment")]
        private string comment;
        public string Comment { get { return comment; } }
    }
}

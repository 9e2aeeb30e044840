/*
 * Defines a daily-challenge record that wraps one ObjectiveRecord, and a sheet asset that holds a
 * list of them. The sheet loads lazily from Resources through Instance and has no keyed cache, so
 * callers reach its rows only through the inherited records list. Its worksheet name is "Daily
 * Challenges" unless the asset's override flag is set. In that case the name typed into the
 * inspector is used instead.
 */
using UnityEngine;
using System;
using Pelsara.Framework.Sheets;
using Pelsara.Framework.Attributes;
using Pelsara.MTF.Objectives;

namespace Pelsara.MTF.Sheets
{
    [Serializable]
    public class DailyChallengeRecord
    {
        [SerializeField]
        private ObjectiveRecord objectiveRecord;

        public ObjectiveRecord ObjectiveRecord => objectiveRecord; 
    }

    [Serializable]
    [CreateAssetMenu(fileName = nameof(DailyChallengesSheet), menuName = "Sheets/" + nameof(DailyChallengesSheet))]
    public class DailyChallengesSheet : Sheet<DailyChallengeRecord>
    {
        [SerializeField]
        private bool overrideWorksheetName = false;

        /// <summary>
        /// Shown in the inspector through HideIf on overrideWorksheetName, and read only when that
        /// flag is true.
        /// </summary>
        [SerializeField]
        [HideIf(nameof(overrideWorksheetName), false)]
        private string worksheetName;
        
        private static DailyChallengesSheet instance;

        public DailyChallengesSheet()
        {
        }

        public override string DocumentUrl
        {
            get { return "https://docs.google.com/spreadsheets/d/SPREADSHEET_ID/edit?export=csv#gid=480329123"; }
        }

        public override string WorksheetName
        {
            get 
            {
                // If the flag is set but worksheetName is left empty or null, that value is
                // returned as is, with no fallback to "Daily Challenges".
                if (overrideWorksheetName)
                {
                    return worksheetName;
                }
                else
                {
                    return "Daily Challenges"; 
                }
            }
        }

        public override bool IsTransposed => false;

        public static DailyChallengesSheet Instance 
        {
            get 
            {
                if (instance == null)
                {
                    instance = Resources.Load<DailyChallengesSheet>(typeof(DailyChallengesSheet).Name);
                    if (instance == null)
                    {
                        Debug.LogError("There is no DailyChallengesSheet asset! Or it is not located in resources");
                    }
                }
                
                return instance;
            }
        }
    }
}

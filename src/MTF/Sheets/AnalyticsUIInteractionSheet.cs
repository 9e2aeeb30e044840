/*
 * Supplies the spreadsheet address and the UI Interactions worksheet name from which the Sheet
 * base class reads AnalyticsUIInteractionRecord rows, and exposes the one asset through a static
 * Instance loaded on first use.
 */
using System;
using Pelsara.Framework.Sheets;
using UnityEngine;

namespace Pelsara.MTF.Sheets
{
    /// <summary>
    /// The UI interactions analytics knows, checked against the windows' analytics IDs.
    /// </summary>
    [Serializable]
    [CreateAssetMenu(fileName = nameof(AnalyticsUIInteractionSheet), menuName = "Sheets/" + nameof(AnalyticsUIInteractionSheet))]
    public class AnalyticsUIInteractionSheet : Sheet<AnalyticsUIInteractionRecord>
    {
        public override string DocumentUrl
        {
            get { return "https://docs.google.com/spreadsheets/d/SPREADSHEET_ID/edit?export=csv#gid=0"; }
        }

        public override string WorksheetName
        {
            get { return "UI Interactions"; }
        }

        private static AnalyticsUIInteractionSheet instance;

        public static AnalyticsUIInteractionSheet Instance
        {
            get
            {
                if (instance == null)
                {
                    // Resources.Load finds the asset by the class name, so renaming the class or
                    // the asset file without the other breaks the lookup.
                    instance = Resources.Load<AnalyticsUIInteractionSheet>(typeof(AnalyticsUIInteractionSheet).Name);
                    // A failed load is not remembered, so the next access loads and logs again.
                    if (instance == null)
                    {
                        Debug.LogError("There is no AnalyticsUIInteractionSheet asset! Or it is not located in resources");
                    }
                }
                return instance;
            }
        }
    }
}

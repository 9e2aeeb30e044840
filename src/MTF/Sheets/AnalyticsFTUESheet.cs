/*
 * Names the spreadsheet export and the FTUE worksheet that the Sheet base class reads
 * AnalyticsFTUERecord rows from, and serves the asset through a static Instance loaded on first
 * use.
 */
using System;
using Pelsara.Framework.Sheets;
using UnityEngine;

namespace Pelsara.MTF.Sheets
{
    /// <summary>
    /// The analytics steps of the first-time user experience.
    /// </summary>
    [Serializable]
    [CreateAssetMenu(fileName = nameof(AnalyticsFTUESheet), menuName = "Sheets/" + nameof(AnalyticsFTUESheet))]
    public class AnalyticsFTUESheet : Sheet<AnalyticsFTUERecord>
    {
        public override string DocumentUrl
        {
            get { return "https://docs.google.com/spreadsheets/d/SPREADSHEET_ID/edit?export=csv#gid=0"; }
        }

        public override string WorksheetName
        {
            get { return "FTUE"; }
        }

        private static AnalyticsFTUESheet instance;

        public static AnalyticsFTUESheet Instance
        {
            get
            {
                // Unity's overloaded null test also counts a destroyed asset as missing; the asset
                // must be named after the class and sit in a Resources folder.
                if (instance == null)
                {
                    instance = Resources.Load<AnalyticsFTUESheet>(typeof(AnalyticsFTUESheet).Name);
                    // On failure the field stays null, so each later access retries the load and
                    // logs the error again.
                    if (instance == null)
                    {
                        Debug.LogError("There is no AnalyticsFTUESheet asset! Or it is not located in resources");
                    }
                }
                return instance;
            }
        }
    }
}

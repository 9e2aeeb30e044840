/*
 * Sheet asset holding AdRewardRecord rows, loaded from Resources by its type name and cached in a
 * static field. It names the worksheet to read, which can be overridden from the inspector.
 * OnValidate logs an error for each row that has a food item but is not a food reward.
 */
namespace Pelsara.MTF.Sheets
{
    using Pelsara.Framework.Attributes;
    using Pelsara.MTF.AdRewards;
    using UnityEngine;

    [CreateAssetMenu(menuName = "Sheets/AdRewardsSheet", fileName = "AdRewardsSheet")]
    [System.Serializable]
    public class AdRewardsSheet : Pelsara.Framework.Sheets.Sheet<AdRewardRecord>
    {
        [SerializeField] private bool overrideWorksheetName;
        [SerializeField, HideIf("overrideWorksheetName", false)] private string worksheetName;

        private void OnValidate()
        {
            // Only logs, with the row index; the records themselves are left unchanged.
            for (int i = 0; i < records.Count; i++)
            {
                AdRewardRecord record = records[i];
                if (record.AdRewardType != AdRewardType.Food && record.FoodItem != null)
                {
                    Debug.LogErrorFormat(this, "AdRewardRecord has food item while not having rewardtype=Food at index {0}", i);
                }
            }
        }

        #region Sheet abstract members

        public override string DocumentUrl
        {
            get { return "https://docs.google.com/spreadsheets/d/SPREADSHEET_ID/edit?export=csv#gid=SHEET_GID"; }
        }

        public override string WorksheetName
        {
            get
            {
                // With the override on, the serialized name is used as is; otherwise the fixed
                // worksheet name is returned.
                if (overrideWorksheetName)
                {
                    return worksheetName;
                }
                return "Ad Rewards";
            }
        }
        #endregion

        public override bool IsTransposed
        {
            // Rows are records and columns are fields, so the sheet is read without transposing.
            get { return false; }
        }

        private static AdRewardsSheet instance;
        public static AdRewardsSheet Instance
        {
            get
            {
                if (instance == null)
                {
                    // Loads by the class name, so the asset must be named AdRewardsSheet inside a
                    // Resources folder. When it is missing an error is logged and null returned,
                    // and the load is tried again on the next access.
                    instance = Resources.Load<AdRewardsSheet>(typeof(AdRewardsSheet).Name);
                    if (instance == null)
                    {
                        Debug.LogError("There is no AdRewardsSheet asset! Or it is not located in resources");
                    }
                }
                return instance;
            }
        }
    }
}

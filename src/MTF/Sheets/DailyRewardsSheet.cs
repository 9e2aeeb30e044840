/*
 * Describes daily rewards as rows that pair a CurrencyID with a reward count, kept in a sheet
 * asset that Instance loads lazily from Resources. The rows stay in list order and there is no
 * keyed cache. Any lookup by position or by currency has to walk the inherited records.
 */
using UnityEngine;
using System;
using Pelsara.Framework.Sheets;
using Pelsara.Framework.Attributes;
using Pelsara.MTF.Currencies;

namespace Pelsara.MTF.Sheets
{
    [Serializable]
    public class DailyRewardRecord
    {
        [SerializeField]
        [Column(Name = "Currency ID")]
        private CurrencyID currencyID;

        /// <summary>
        /// A plain int, so any Int32 value is accepted; nothing here keeps the count positive.
        /// </summary>
        [SerializeField]
        [Column(Name = "Reward Count")]
        private int rewardCount;

        public CurrencyID CurrencyID => currencyID; 
        public int RewardCount => rewardCount; 
    }

    [Serializable]
    [CreateAssetMenu(fileName = nameof(DailyRewardsSheet), menuName = "Sheets/" + nameof(DailyRewardsSheet))]
    public class DailyRewardsSheet : Sheet<DailyRewardRecord>
    {
        
        private static DailyRewardsSheet instance;

        public DailyRewardsSheet()
        {
        }

        public override string DocumentUrl
        {
            get { return "https://docs.google.com/spreadsheets/d/SPREADSHEET_ID/edit?export=csv#gid=480329123"; }
        }

        public override string WorksheetName
        {
            get { return "Daily Rewards"; }
        }

        public override bool IsTransposed => false;

        public static DailyRewardsSheet Instance 
        {
            get 
            {
                if (instance == null)
                {
                    instance = Resources.Load<DailyRewardsSheet>(typeof(DailyRewardsSheet).Name);
                    // Resources.Load is given the bare type name, so the asset must be named
                    // DailyRewardsSheet and sit at the root of a Resources folder.
                    if (instance == null)
                    {
                        Debug.LogError("There is no DailyRewardsSheet asset! Or it is not located in resources");
                    }
                }
                
                return instance;
            }
        }
    }
}

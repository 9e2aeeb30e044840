/*
 * Describes each food item, with its category, price, currency, ad flag, XP gain, hunger fill,
 * starting count, unlock level and skip cost, in a sheet asset keyed by FoodItem. Instance loads
 * the asset lazily from Resources. The lookup dictionary comes from CreateKeyCache, which OnEnable
 * calls only in play mode and which the indexer and ContainsKey call before every read. In play
 * mode the dictionary is built once and reused; in the editor it is rebuilt on each call, so edits
 * show at once. OnValidate checks for null and duplicate keys.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Pelsara.Framework.Sheets;
using Pelsara.Framework.Attributes;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Food;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Items;

namespace Pelsara.MTF.Sheets
{
    [Serializable]
    public class FoodRecord: IItemRecord
    {
        /// <summary>
        /// IsPrimaryKey marks FoodItem as the key column, and both CreateKeyCache and OnValidate
        /// treat it as unique.
        /// </summary>
        [SerializeField]
        [Column(Name = "FoodItem", IsPrimaryKey = true)]
        private FoodItem foodItem;

        [SerializeField]
        [Column(Name = "FoodCategory")]
        private FoodCategory foodCategory;

        [SerializeField]
        [Column(Name = "WatchAdToBuy")]
        private bool watchAdToBuy;

        [SerializeField]
        [Column(Name = "CurrencyID")]
        private CurrencyID currencyID;

        [SerializeField]
        [Column(Name = "Cost")]
        private int cost;

        [SerializeField]
        [Column(Name = "XP Gain")]
        private float xPGain;

        [SerializeField]
        [Column(Name = "Fill Hunger")]
        private float fillHunger;

        [SerializeField]
        [Column(Name = "Initial Owned Count")]
        private int initialOwnedCount;

        [SerializeField]
        [Column(Name = "UnlocksAtLevel")]
        private int unlocksAtLevel;

        [SerializeField]
        [Column(Name = "SkipRequirementCost")]
        private int skipRequirementCost;

        public FoodItem FoodItem => foodItem;
        public FoodCategory FoodCategory => foodCategory;
        public bool WatchAdToBuy => watchAdToBuy;
        public CurrencyID CurrencyID => currencyID;
        public int Cost => cost;
        public float XPGain => xPGain;
        public float FillHunger => fillHunger;
        public int InitialOwnedCount => initialOwnedCount;
        public int UnlocksAtLevel => unlocksAtLevel;
        public int SkipRequirementCost => skipRequirementCost; 
    }

    [Serializable]
    [CreateAssetMenu(fileName = nameof(FoodSheet), menuName = "Sheets/" + nameof(FoodSheet))]
    public class FoodSheet : Sheet<FoodRecord>
    {
        /// <summary>
        /// When true, WorksheetName returns worksheetName instead of "Food".
        /// </summary>
        [SerializeField]
        private bool overrideWorksheetName = false;

        [SerializeField]
        [HideIf(nameof(overrideWorksheetName), false)]
        private string worksheetName;

        
        private static FoodSheet instance;

        /// <summary>
        /// Stays null until CreateKeyCache runs, and CreateKeyCache is the only code that assigns
        /// it.
        /// </summary>
        [NonSerialized]
        Dictionary<FoodItem, FoodRecord>  cacheKeyToRecord;
        public FoodSheet()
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
                if (overrideWorksheetName)
                {
                    return worksheetName;
                }
                return "Food";
            }
        }

        public override bool IsTransposed => false;

        public static FoodSheet Instance 
        {
            get 
            {
                if (instance == null)
                {
                    instance = Resources.Load<FoodSheet>(typeof(FoodSheet).Name);
                    if (instance == null)
                    {
                        Debug.LogError("There is no FoodSheet asset! Or it is not located in resources");
                    }
                }
                
                return instance;
            }
        }

        private void OnEnable()
        {
            // Outside play mode the cache is left unbuilt here, and the first lookup builds it on
            // demand.
            if (Application.isPlaying)
            {
                CreateKeyCache();
            }
        }
        public FoodRecord this[FoodItem key]
        {
            get
            {
                // Makes sure the dictionary exists before it is read, since OnEnable skips
                // building it outside play mode.
                CreateKeyCache();
                FoodRecord          record;
                if (cacheKeyToRecord.TryGetValue(key, out record))
                {
                    return record;
                }
                else
                {
                    Debug.LogErrorFormat("Item named '{0}' has no data in the FoodSheet sheet", key);
                    return null;
                }    
            }
        }

        private void CreateKeyCache()
        {
            // In play mode an existing dictionary is reused. In edit mode this check fails, so a
            // fresh dictionary is built from records on every lookup.
            if (Application.isPlaying && cacheKeyToRecord != null)
                return;
            cacheKeyToRecord = new Dictionary<FoodItem, FoodRecord>();
            for (int i = 0; i < records.Count; i++)
            {
                // The first row for a key is indexed; any later row with the same key only logs an
                // error.
                if (cacheKeyToRecord.ContainsKey(records[i].FoodItem))
                {
                    Debug.LogError("FoodItem is not a primary key as there are multiple records with the same value");
                }
                else
                {
                    cacheKeyToRecord.Add(records[i].FoodItem, records[i]);
                }
            }
        }

        public bool ContainsKey(FoodItem key)
        {
            CreateKeyCache();
            return cacheKeyToRecord.ContainsKey(key);
        }

        public static FoodCategory GetFoodCategory(FoodItem key)
        {
            // These static getters go through Instance and the indexer, so an unknown item logs an
            // error and then throws NullReferenceException on the null record.
            return Instance[key].FoodCategory;
        }

        public static bool GetWatchAdToBuy(FoodItem key)
        {
            return Instance[key].WatchAdToBuy;
        }

        public static CurrencyID GetCurrencyID(FoodItem key)
        {
            return Instance[key].CurrencyID;
        }

        public static int GetCost(FoodItem key)
        {
            return Instance[key].Cost;
        }

        public static float GetXPGain(FoodItem key)
        {
            return Instance[key].XPGain;
        }

        public static float GetFillHunger(FoodItem key)
        {
            return Instance[key].FillHunger;
        }

        public static int GetInitialOwnedCount(FoodItem key)
        {
            return Instance[key].InitialOwnedCount;
        }

        public static int GetUnlocksAtLevel(FoodItem key)
        {
            return Instance[key].UnlocksAtLevel;
        }

        public static int GetSkipRequirementCost(FoodItem key)
        {
            return Instance[key].SkipRequirementCost;
        }

        /// <summary>
        /// Runs as an editor-time check over the whole list. It logs problems with this asset as
        /// context and changes no records.
        /// </summary>
        private void OnValidate()
        {
            if (records == null)
                return;
            for (int i = 0; i < records.Count; i++)
            {
                if (records[i].FoodItem == null)
                {
                    Debug.LogError("Found record with null-key", this);
                    continue;
                }
                // Compares each row with every later row, so the work grows with the square of the
                // row count. Because the inner loop stops at the first match, a key on rows 0, 2
                // and 3 logs at row 0 and again at row 2, twice in all.
                for (int k = i + 1; k < records.Count; k++)
                {
                    if (records[i].FoodItem == records[k].FoodItem)
                    {
                        Debug.LogError("Found duplicate primary key " + records[i].FoodItem, this);
                        break;
                    }
                }
            }
        }
    }
}

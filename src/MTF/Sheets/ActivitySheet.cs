/*
 * Defines per-activity tuning rows (coin and XP rewards, stat thresholds and stat costs), each
 * field bound to a spreadsheet column by header name, and a ScriptableObject sheet that holds
 * those rows. The sheet is loaded lazily from a Resources asset named after the class. Its
 * OnEnable builds a dictionary from ActivityID to record. The indexer and the static getters read
 * only from that dictionary. An unknown key logs an error and yields null, so the static getters
 * then throw a NullReferenceException when they read the field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Pelsara.Framework.Sheets;
using Pelsara.MTF.Activities;

namespace Pelsara.MTF.Sheets
{
    [Serializable]
    public class ActivityRecord
    {
        [SerializeField, Column(Name = "ActivityID")]
        private ActivityID activityID;
        public ActivityID ActivityID { get { return activityID; } }

        [SerializeField, Column(Name = "Coin Gain")] 
        private int coinGain;
        public int CoinGain { get { return coinGain; } }

        [SerializeField, Column(Name = "XP Gain")] 
        private float xPGain;
        public float XPGain { get { return xPGain; } }

        [SerializeField, Column(Name = "Allowed When Stat Value Below")] 
        private float allowedWhenStatValueBelow;
        public float AllowedWhenStatValueBelow { get { return allowedWhenStatValueBelow; } }

        [SerializeField, Column(Name = "Minimum Sleepiness")] 
        private float minimumSleepiness;
        public float MinimumSleepiness { get { return minimumSleepiness; } }

        [SerializeField, Column(Name = "Minimum Urgency")] 
        private float minimumUrgency;
        public float MinimumUrgency { get { return minimumUrgency; } }

        [SerializeField, Column(Name = "Minimum Hunger")] 
        private float minimumHunger;
        public float MinimumHunger { get { return minimumHunger; } }

        [SerializeField, Column(Name = "Sleepiness Cost")] 
        private float sleepinessCost;
        public float SleepinessCost { get { return sleepinessCost; } }

        [SerializeField, Column(Name = "Urgency Cost")] 
        private float urgencyCost;
        public float UrgencyCost { get { return urgencyCost; } }

        [SerializeField, Column(Name = "Hunger Cost")] 
        private float hungerCost;
        public float HungerCost { get { return hungerCost; } }

        [SerializeField, Column(Name = "Dirty Cost")] 
        private float dirtyCost;
        public float DirtyCost { get { return dirtyCost; } }
    }

    [Serializable]
    [CreateAssetMenu(menuName = "Sheets/ActivitySheet", fileName = "ActivitySheet")]
    public class ActivitySheet : Sheet<ActivityRecord>
    {
        /// <summary>
        /// Null until the first Instance access; stays null and is retried on each access while the
        /// asset cannot be found.
        /// </summary>
        private static ActivitySheet instance;

        /// <summary>
        /// NonSerialized keeps the lookup out of the saved asset; it is filled again from records
        /// each time OnEnable runs.
        /// </summary>
        [NonSerialized]
        private readonly Dictionary<ActivityID, ActivityRecord> cacheKeyToRecord = new Dictionary<ActivityID, ActivityRecord>();

        public override string DocumentUrl { get { return "https://docs.google.com/spreadsheets/d/ACTIVITY_SHEET_DOCUMENT_ID/edit?export=csv#gid=0"; } }
        public override string WorksheetName { get { return "Activity"; } }
        public override bool IsTransposed { get { return false; } }

        public static ActivitySheet Instance
        {
            get
            {
                if (instance == null)
                {
                    // The load uses the type name, so the asset must be named ActivitySheet and
                    // sit in a Resources folder.
                    instance = Resources.Load<ActivitySheet>(typeof(ActivitySheet).Name);
                    if (instance == null)
                    {
                        Debug.LogError("There is no ActivitySheet asset! Or it is not located in resources");
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Without this pass the indexer finds nothing, because lookups use only the cache, never
        /// the records list.
        /// </summary>
        private void OnEnable()
        {
            for (int i = 0; i < records.Count; i++)
            {
                // On duplicate IDs the first record wins; each later one is skipped with an error.
                if (cacheKeyToRecord.ContainsKey(records[i].ActivityID))
                {
                    Debug.LogError("ActivityID is not a primary key as there are multiple records with the same value");
                    continue;
                }

                cacheKeyToRecord.Add(records[i].ActivityID, records[i]);
            }
        }


        /// <summary>
        /// Returns record with its primary key equal to key if found, otherwise null.
        /// </summary>
        public ActivityRecord this[ActivityID key]
        {
            get
            {
                ActivityRecord record;
                if (cacheKeyToRecord.TryGetValue(key, out record))
                {
                    return record;
                }

                Debug.LogErrorFormat("Item named '{0}' has no data in the ActivitySheet sheet", key);
                return null;
            }
        }

        /// <summary>
        /// Lets callers test for a key without triggering the error log in the indexer.
        /// </summary>
        public bool ContainsKey(ActivityID key)
        {
            return cacheKeyToRecord.ContainsKey(key);
        }

        /// <summary>
        /// Each static getter goes through Instance, so a missing asset (null Instance) or an
        /// unknown key both end in a NullReferenceException.
        /// </summary>
        public static int GetCoinGain(ActivityID key)
        {
            return Instance[key].CoinGain;
        }

        public static float GetXPGain(ActivityID key)
        {
            return Instance[key].XPGain;
        }

        public static float GetAllowedWhenStatValueBelow(ActivityID key)
        {
            return Instance[key].AllowedWhenStatValueBelow;
        }

        public static float GetMinimumSleepiness(ActivityID key)
        {
            return Instance[key].MinimumSleepiness;
        }

        public static float GetMinimumUrgency(ActivityID key)
        {
            return Instance[key].MinimumUrgency;
        }

        public static float GetMinimumHunger(ActivityID key)
        {
            return Instance[key].MinimumHunger;
        }

        public static float GetSleepinessCost(ActivityID key)
        {
            return Instance[key].SleepinessCost;
        }

        public static float GetUrgencyCost(ActivityID key)
        {
            return Instance[key].UrgencyCost;
        }

        public static float GetHungerCost(ActivityID key)
        {
            return Instance[key].HungerCost;
        }

        public static float GetDirtyCost(ActivityID key)
        {
            return Instance[key].DirtyCost;
        }
    }
}

/*
 * Serves stat tuning rows by StatType through a dictionary built when the asset is enabled, so
 * keyed reads are hash lookups rather than scans. Instance loads the shared asset lazily from
 * Resources. The static getters go through Instance and the keyed indexer. A StatType without a
 * row logs an error and yields a null record, so the getters then throw NullReferenceException.
 */
using System;
using System.Collections.Generic;
using Pelsara.Framework.Sheets;
using Pelsara.MTF.Gameplay.Statistics;
using UnityEngine;

namespace Pelsara.MTF.Sheets
{
    /// <summary>
    /// Stat tuning, one row per StatType.
    /// </summary>
    [Serializable]
    [CreateAssetMenu(fileName = nameof(StatTypesSheet), menuName = "Sheets/" + nameof(StatTypesSheet))]
    public class StatTypesSheet : Sheet<StatTypesRecord>
    {
        /// <summary>
        /// NonSerialized keeps the index out of the saved asset: it lives only in memory and is
        /// filled by OnEnable, so it holds nothing until that has run.
        /// </summary>
        [NonSerialized]
        private readonly Dictionary<StatType, StatTypesRecord> cacheKeyToRecord = new Dictionary<StatType, StatTypesRecord>();

        public override string DocumentUrl
        {
            get { return "https://docs.google.com/spreadsheets/d/SPREADSHEET_ID/edit?export=csv#gid=0"; }
        }

        public override string WorksheetName
        {
            get { return "Stat Types"; }
        }

        private static StatTypesSheet instance;

        public static StatTypesSheet Instance
        {
            get
            {
                if (instance == null)
                {
                    // Found by class name, so the asset must be named StatTypesSheet and sit in a
                    // Resources folder.
                    instance = Resources.Load<StatTypesSheet>(typeof(StatTypesSheet).Name);
                    if (instance == null)
                    {
                        Debug.LogError("There is no StatTypesSheet asset! Or it is not located in resources");
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Indexes the records by key when the asset is enabled; on duplicates the first record
        /// wins and later ones are skipped with an error.
        /// </summary>
        private void OnEnable()
        {
            // Walks the rows in the order they were loaded, which is what makes the first
            // duplicate the one that is kept.
            for (int i = 0; i < records.Count; i++)
            {
                if (cacheKeyToRecord.ContainsKey(records[i].StatType))
                {
                    Debug.LogError("StatType is not a primary key as there are multiple records with the same value");
                    // The later row is skipped rather than overwriting the earlier one, because
                    // Add would throw on a key that is already present.
                    continue;
                }
                cacheKeyToRecord.Add(records[i].StatType, records[i]);
            }
        }

        /// <summary>
        /// Returns record with its primary key equal to key if found, otherwise null.
        /// </summary>
        public StatTypesRecord this[StatType key]
        {
            get
            {
                StatTypesRecord record;
                // TryGetValue needs one hash lookup, where ContainsKey followed by the indexer
                // would need two.
                if (cacheKeyToRecord.TryGetValue(key, out record))
                {
                    return record;
                }
                // The missing key is put into the message, and null is returned instead of
                // throwing.
                Debug.LogErrorFormat("Item named '{0}' has no data in the StatTypesSheet sheet", key);
                return null;
            }
        }

        public static float GetStartingValue(StatType key)
        {
            // When key has no row, this throws NullReferenceException after the indexer has
            // already logged its error; the two getters below do the same.
            return Instance[key].StartingValue;
        }

        public static float GetRunoutDuration(StatType key)
        {
            return Instance[key].RunoutDuration;
        }

        public static float GetRechargeDuration(StatType key)
        {
            return Instance[key].RechargeDuration;
        }
    }
}

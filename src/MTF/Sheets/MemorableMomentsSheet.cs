/*
 * A table asset of memorable moment rewards, loaded once from Resources through the lazy Instance
 * property. When Unity enables it, OnEnable copies the inherited records list into a dictionary
 * keyed by MemorableMoment, and the indexer answers every lookup from that dictionary. A missing
 * asset or an unknown key is logged as an error and comes back as null instead of throwing, so
 * callers must check for null.
 */
using System;
using System.Collections.Generic;
using Pelsara.Framework.Sheets;
using Pelsara.MTF.Memories;
using UnityEngine;

namespace Pelsara.MTF.Sheets
{
    /// <summary>
    /// Moment rewards, one row per MemorableMoment.
    /// </summary>
    [Serializable]
    [CreateAssetMenu(fileName = nameof(MemorableMomentsSheet), menuName = "Sheets/" + nameof(MemorableMomentsSheet))]
    public class MemorableMomentsSheet : Sheet<MemorableMomentsRecord>
    {
        /// <summary>
        /// Not saved with the asset, so it starts empty each time the asset loads and is filled
        /// only by OnEnable.
        /// </summary>
        [NonSerialized]
        private readonly Dictionary<MemorableMoment, MemorableMomentsRecord> cacheKeyToRecord = new Dictionary<MemorableMoment, MemorableMomentsRecord>();

        public override string DocumentUrl
        {
            get { return "https://docs.google.com/spreadsheets/d/SPREADSHEET_ID/edit?export=csv#gid=0"; }
        }

        public override string WorksheetName
        {
            get { return "Memorable Moments"; }
        }

        private static MemorableMomentsSheet instance;

        public static MemorableMomentsSheet Instance
        {
            get
            {
                if (instance == null)
                {
                    // Resources.Load finds the asset only if it sits in a Resources folder under
                    // exactly this type name, so renaming the asset makes the load fail.
                    instance = Resources.Load<MemorableMomentsSheet>(typeof(MemorableMomentsSheet).Name);
                    if (instance == null)
                    {
                        Debug.LogError("There is no MemorableMomentsSheet asset! Or it is not located in resources");
                    }
                }
                // After a failed load this returns null, and the next call tries the load again
                // and logs the error again.
                return instance;
            }
        }

        /// <summary>
        /// Indexes the records by key when the asset is enabled; on duplicates the first record
        /// wins and later ones are skipped with an error.
        /// </summary>
        private void OnEnable()
        {
            for (int i = 0; i < records.Count; i++)
            {
                if (cacheKeyToRecord.ContainsKey(records[i].MemorableMoment))
                {
                    Debug.LogError("MemorableMoment is not a primary key as there are multiple records with the same value");
                    continue;
                }
                cacheKeyToRecord.Add(records[i].MemorableMoment, records[i]);
            }
        }

        /// <summary>
        /// Returns record with its primary key equal to key if found, otherwise null.
        /// </summary>
        public MemorableMomentsRecord this[MemorableMoment key]
        {
            get
            {
                MemorableMomentsRecord record;
                if (cacheKeyToRecord.TryGetValue(key, out record))
                {
                    return record;
                }
                Debug.LogErrorFormat("Item named '{0}' has no data in the MemorableMomentsSheet sheet", key);
                return null;
            }
        }
    }
}

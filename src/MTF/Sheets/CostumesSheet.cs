using System;
using System.Collections.Generic;
using Pelsara.Framework.Sheets;
using Pelsara.MTF.Items.Costumes;
using UnityEngine;

namespace Pelsara.MTF.Sheets
{
    /// <summary>
    /// Costume prices, one row per CostumeItem.
    /// </summary>
    [Serializable]
    [CreateAssetMenu(fileName = nameof(CostumesSheet), menuName = "Sheets/" + nameof(CostumesSheet))]
    public class CostumesSheet : Sheet<CostumeRecord>
    {
        [NonSerialized]
        private readonly Dictionary<CostumeItem, CostumeRecord> cacheKeyToRecord = new Dictionary<CostumeItem, CostumeRecord>();

        public override string DocumentUrl
        {
            get { return "https://docs.google.com/spreadsheets/d/SPREADSHEET_ID/edit?export=csv#gid=0"; }
        }

        public override string WorksheetName
        {
            get { return "Costumes"; }
        }

        private static CostumesSheet instance;

        public static CostumesSheet Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = Resources.Load<CostumesSheet>(typeof(CostumesSheet).Name);
                    if (instance == null)
                    {
                        Debug.LogError("There is no CostumesSheet asset! Or it is not located in resources");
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
            for (int i = 0; i < records.Count; i++)
            {
                if (cacheKeyToRecord.ContainsKey(records[i].CostumeItem))
                {
                    Debug.LogError("CostumeItem is not a primary key as there are multiple records with the same value");
                    continue;
                }
                cacheKeyToRecord.Add(records[i].CostumeItem, records[i]);
            }
        }

        /// <summary>
        /// Returns record with its primary key equal to key if found, otherwise null.
        /// </summary>
        public CostumeRecord this[CostumeItem key]
        {
            get
            {
                CostumeRecord record;
                if (cacheKeyToRecord.TryGetValue(key, out record))
                {
                    return record;
                }
                Debug.LogErrorFormat("Item named '{0}' has no data in the CostumesSheet sheet", key);
                return null;
            }
        }
    }
}

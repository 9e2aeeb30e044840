using System;
using System.Collections.Generic;
using Pelsara.Framework.Sheets;
using Pelsara.MTF.Gameplay;
using UnityEngine;

namespace Pelsara.MTF.Sheets
{
    /// <summary>
    /// Species data, one row per TamagotchiID.
    /// </summary>
    [Serializable]
    [CreateAssetMenu(fileName = nameof(TamagotchiSheet), menuName = "Sheets/" + nameof(TamagotchiSheet))]
    public class TamagotchiSheet : Sheet<TamagotchiRecord>
    {
        [NonSerialized]
        private readonly Dictionary<TamagotchiID, TamagotchiRecord> cacheKeyToRecord = new Dictionary<TamagotchiID, TamagotchiRecord>();

        public override string DocumentUrl
        {
            get { return "https://docs.google.com/spreadsheets/d/SPREADSHEET_ID/edit?export=csv#gid=0"; }
        }

        public override string WorksheetName
        {
            get { return "Tamagotchis"; }
        }

        private static TamagotchiSheet instance;

        public static TamagotchiSheet Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = Resources.Load<TamagotchiSheet>(typeof(TamagotchiSheet).Name);
                    if (instance == null)
                    {
                        Debug.LogError("There is no TamagotchiSheet asset! Or it is not located in resources");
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
                if (cacheKeyToRecord.ContainsKey(records[i].TamagotchiID))
                {
                    Debug.LogError("TamagotchiID is not a primary key as there are multiple records with the same value");
                    continue;
                }
                cacheKeyToRecord.Add(records[i].TamagotchiID, records[i]);
            }
        }

        /// <summary>
        /// Returns record with its primary key equal to key if found, otherwise null.
        /// </summary>
        public TamagotchiRecord this[TamagotchiID key]
        {
            get
            {
                TamagotchiRecord record;
                if (cacheKeyToRecord.TryGetValue(key, out record))
                {
                    return record;
                }
                Debug.LogErrorFormat("Item named '{0}' has no data in the TamagotchiSheet sheet", key);
                return null;
            }
        }
    }
}

/*
 * Stores the currency records in a ScriptableObject asset and looks them up by CurrencyID. The
 * static Instance property loads the single asset from a Resources folder on first use and keeps
 * it in a static field. When Unity enables the asset, OnEnable copies the inherited records list
 * into a dictionary. The indexer reads only from that dictionary, so records added after enabling
 * are never seen by lookups.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Pelsara.Framework.Sheets;
using Pelsara.Framework.Attributes;
using Pelsara.MTF.Currencies;

namespace Pelsara.MTF.Sheets
{
    [Serializable]
    [CreateAssetMenu(fileName = nameof(CurrenciesSheet), menuName = "Sheets/" + nameof(CurrenciesSheet))]
    public class CurrenciesSheet : Sheet<CurrenciesRecord>
    {
        
        private static CurrenciesSheet instance;

        /// <summary>
        /// Built at runtime from records and excluded from serialization, so it is never written
        /// into the asset file.
        /// </summary>
        [NonSerialized]
        Dictionary<CurrencyID, CurrenciesRecord> cacheKeyToRecord = new Dictionary<CurrencyID, CurrenciesRecord>();
        public CurrenciesSheet()
        {
        }

        public override string DocumentUrl
        {
            get { return "https://docs.google.com/spreadsheets/d/SPREADSHEET_ID/edit?export=csv#gid=480329123"; }
        }

        public override string WorksheetName
        {
            get { return "Currencies"; }
        }


        public static CurrenciesSheet Instance 
        {
            get 
            {
                // A failed load leaves instance null, so every later access calls Resources.Load
                // again and logs again.
                if (instance == null)
                {
                    instance = Resources.Load<CurrenciesSheet>(typeof(CurrenciesSheet).Name);
                    if (instance == null)
                    {
                        Debug.LogError("There is no CurrenciesSheet asset! Or it is not located in resources");
                    }
                }
                
                return instance;
            }
        }
        private void OnEnable()
        {
            for (int i = 0; i < records.Count; i++)
            {
                // When two rows share a key, the first row is indexed and each later one only logs
                // an error.
                if (cacheKeyToRecord.ContainsKey(records[i].CurrencyID))
                {
                    Debug.LogError("CurrencyID is not a primary key as there are multiple records with the same value");
                }
                else
                {
                    cacheKeyToRecord.Add(records[i].CurrencyID, records[i]);
                }
            }
        }
        public CurrenciesRecord this[CurrencyID key]
        {
            get
            {
                // An unknown key logs an error and returns null, so callers must handle a null
                // record.
                if (this.cacheKeyToRecord.ContainsKey(key))
                {
                    return this.cacheKeyToRecord[key];
                }
                else
                {
                    Debug.LogErrorFormat("Item named '{0}' has no data in the Food sheet", key);
                    return null;
                }    
            }
        }
    }
}

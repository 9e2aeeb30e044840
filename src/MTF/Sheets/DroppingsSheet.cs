/*
 * Stores per-dropping data keyed by an int DroppingID, each row carrying one float threshold.
 * Instance finds the asset lazily. OnEnable indexes the inherited records into a dictionary by
 * DroppingID, and both the indexer and the static GetShowWhenUrgencyUnder read through that
 * dictionary. Lookups therefore rely on Unity having enabled the asset first, which happens when
 * Resources.Load loads it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Pelsara.Framework.Sheets;
using Pelsara.Framework.Attributes;

namespace Pelsara.MTF.Sheets
{
    [Serializable]
    public class DroppingRecord
    {
        [SerializeField]
        [Column(Name = "DroppingID")]
        private int droppingID;

        /// <summary>
        /// Any float is accepted, negatives included; no range is enforced when records are read.
        /// </summary>
        [SerializeField]
        [Column(Name = "Show When Urgency Under")]
        private float showWhenUrgencyUnder;

        public int DroppingID => droppingID; 
        public float ShowWhenUrgencyUnder => showWhenUrgencyUnder; 
    }

    [Serializable]
    [CreateAssetMenu(fileName = nameof(DroppingsSheet), menuName = "Sheets/" + nameof(DroppingsSheet))]
    public class DroppingsSheet : Sheet<DroppingRecord>
    {
        
        private static DroppingsSheet instance;

        /// <summary>
        /// readonly fixes only the dictionary reference; OnEnable still fills its contents.
        /// </summary>
        [NonSerialized]
        readonly Dictionary<int, DroppingRecord>  cacheKeyToRecord = new Dictionary<int, DroppingRecord>();
        public DroppingsSheet()
        {
        }

        public override string DocumentUrl
        {
            get { return "https://docs.google.com/spreadsheets/d/SPREADSHEET_ID/edit?export=csv#gid=480329123"; }
        }

        public override string WorksheetName
        {
            get { return "Droppings"; }
        }


        public static DroppingsSheet Instance 
        {
            get 
            {
                if (instance == null)
                {
                    instance = Resources.Load<DroppingsSheet>(typeof(DroppingsSheet).Name);
                    if (instance == null)
                    {
                        Debug.LogError("There is no DroppingsSheet asset! Or it is not located in resources");
                    }
                }
                
                return instance;
            }
        }
        private void OnEnable()
        {
            for (int i = 0; i < records.Count; i++)
            {
                // Two rows with the same number, for example both 3, collide here: the first is
                // indexed and the second only logs an error.
                if (cacheKeyToRecord.ContainsKey(records[i].DroppingID))
                {
                    Debug.LogError("DroppingID is not a primary key as there are multiple records with the same value");
                }
                else
                {
                    cacheKeyToRecord.Add(records[i].DroppingID, records[i]);
                }
            }
        }
        public DroppingRecord this[int key]
        {
            get
            {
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

        public static float GetShowWhenUrgencyUnder(int key)
        {
            // An unknown key makes the indexer log an error and return null, so this line then
            // throws NullReferenceException.
            return Instance[key].ShowWhenUrgencyUnder;
        }
    }
}

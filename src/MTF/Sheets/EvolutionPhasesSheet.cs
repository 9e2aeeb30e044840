/*
 * Holds the evolution phases, keyed by EvolutionPhaseID, each with a required duration in hours
 * and a default TamagotchiID. Instance loads the asset lazily from Resources, and OnEnable indexes
 * the inherited records by phase. The indexer, ContainsKey and the two static getters all read
 * that index. ContainsKey lets callers test a phase before using the indexer, which logs an error
 * and returns null for a missing phase.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Pelsara.Framework.Sheets;
using Pelsara.Framework.Attributes;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Evolution;

namespace Pelsara.MTF.Sheets
{
    [Serializable]
    public class EvolutionPhasesRecord
    {
        [SerializeField]
        [Column(Name = "EvolutionPhaseID")]
        private EvolutionPhaseID evolutionPhaseID;

        /// <summary>
        /// Stored as float hours, so fractions are allowed: 1.5 means ninety minutes.
        /// </summary>
        [SerializeField]
        [Column(Name = "Time Required In Hours")]
        private float timeRequiredInHours;

        [SerializeField]
        [Column(Name = "Default Evolution")]
        private TamagotchiID defaultEvolution;

        public EvolutionPhaseID EvolutionPhaseID => evolutionPhaseID; 
        public float TimeRequiredInHours => timeRequiredInHours; 
        public TamagotchiID DefaultEvolution => defaultEvolution; 
    }

    [Serializable]
    [CreateAssetMenu(fileName = nameof(EvolutionPhasesSheet), menuName = "Sheets/" + nameof(EvolutionPhasesSheet))]
    public class EvolutionPhasesSheet : Sheet<EvolutionPhasesRecord>
    {
        
        private static EvolutionPhasesSheet instance;

        [NonSerialized]
        readonly Dictionary<EvolutionPhaseID, EvolutionPhasesRecord>  cacheKeyToRecord = new Dictionary<EvolutionPhaseID, EvolutionPhasesRecord>();
        public EvolutionPhasesSheet()
        {
        }

        public override string DocumentUrl
        {
            get { return "https://docs.google.com/spreadsheets/d/SPREADSHEET_ID/edit?export=csv#gid=480329123"; }
        }

        public override string WorksheetName
        {
            get { return "Evolution Phases"; }
        }

        public override bool IsTransposed => false;

        public static EvolutionPhasesSheet Instance 
        {
            get 
            {
                if (instance == null)
                {
                    instance = Resources.Load<EvolutionPhasesSheet>(typeof(EvolutionPhasesSheet).Name);
                    if (instance == null)
                    {
                        Debug.LogError("There is no EvolutionPhasesSheet asset! Or it is not located in resources");
                    }
                }
                
                return instance;
            }
        }

        private void OnEnable()
        {
            for (int i = 0; i < records.Count; i++)
            {
                // Duplicate phases keep the first row; each later row with the same phase is
                // logged and left out of the index.
                if (cacheKeyToRecord.ContainsKey(records[i].EvolutionPhaseID))
                {
                    Debug.LogError("EvolutionPhaseID is not a primary key as there are multiple records with the same value");
                }
                else
                {
                    cacheKeyToRecord.Add(records[i].EvolutionPhaseID, records[i]);
                }
            }
        }
        public EvolutionPhasesRecord this[EvolutionPhaseID key]
        {
            get
            {
                EvolutionPhasesRecord          record;
                // TryGetValue finds and fetches the record in one lookup, where ContainsKey
                // followed by the indexer would take two.
                if (cacheKeyToRecord.TryGetValue(key, out record))
                {
                    return record;
                }
                else
                {
                    Debug.LogErrorFormat("Item named '{0}' has no data in the EvolutionPhasesSheet sheet", key);
                    return null;
                }    
            }
        }
        /// <summary>
        /// Reads the index without logging, so checking here first avoids the error the indexer
        /// writes for a missing phase.
        /// </summary>
        public bool ContainsKey(EvolutionPhaseID key)
        {
            return cacheKeyToRecord.ContainsKey(key);
        }

        /// <summary>
        /// Static shortcut through Instance. A missing phase throws NullReferenceException after
        /// the indexer logs, and a missing asset throws as soon as Instance returns null.
        /// </summary>
        public static float GetTimeRequiredInHours(EvolutionPhaseID key)
        {
            return Instance[key].TimeRequiredInHours;
        }

        public static TamagotchiID GetDefaultEvolution(EvolutionPhaseID key)
        {
            return Instance[key].DefaultEvolution;
        }
    }
}

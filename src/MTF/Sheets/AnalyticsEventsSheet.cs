/*
 * Holds analytics event definitions (event name, parameter list, description and comment) loaded
 * from a spreadsheet and keyed by event name. A serialized flag can replace the default worksheet
 * name with a custom one. CreateKeyCache builds the name-to-record lookup only once in play mode,
 * but rebuilds it on every indexer call outside play mode, so editor edits to records are picked
 * up. OnValidate reports null and duplicate event names in the editor.
 */
using System;
using System.Collections.Generic;
using Pelsara.Framework.Attributes;
using UnityEngine;
using Pelsara.Framework.Sheets;


namespace Pelsara.MTF.Sheets
{
    [Serializable]
    public class AnalyticsEventRecord
    {
        [SerializeField, Column(Name = "Event", IsPrimaryKey = true)]
        private string _event;
        public string Event { get { return _event; } }

        /// <summary>
        /// Starts as an empty array, so Parameters is non-null even when the column gives nothing.
        /// </summary>
        [SerializeField, Column(Name = "Parameters")]
        private string[] parameters = new string[0];
        public string[] Parameters { get { return parameters; } }

        [SerializeField, Column(Name = "Description")]
        private string description;
        public string Description { get { return description; } }

        [SerializeField, Column(Name = "Comment")]
        private string comment;
        public string Comment { get { return comment; } }
    }

    [Serializable]
    [CreateAssetMenu(menuName = "Sheets/AnalyticsEventsSheet", fileName = "AnalyticsEventsSheet")]
    public class AnalyticsEventsSheet : Sheet<AnalyticsEventRecord>
    {
        [SerializeField]
        private bool overrideWorksheetName;
        [SerializeField, HideIf("overrideWorksheetName", false)]
        private string worksheetName;

        private static AnalyticsEventsSheet instance;

        [NonSerialized]
        private Dictionary<string, AnalyticsEventRecord> cacheKeyToRecord;

        public override string DocumentUrl
        {
            get { return "https://docs.google.com/spreadsheets/d/ANALYTICS_EVENTS_DOCUMENT_ID/edit#gid=0"; }
        }

        public override string WorksheetName
        {
            // Falls back to "events" unless the override flag is set.
            get { return overrideWorksheetName ? worksheetName : "events"; }
        }

        public override bool IsTransposed { get { return false; } }

        public static AnalyticsEventsSheet Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = Resources.Load<AnalyticsEventsSheet>(typeof(AnalyticsEventsSheet).Name);
                    if (instance == null)
                    {
                        // Only a warning here, but Instance still returns null, and the static
                        // getters below would then fail.
                        Debug.LogWarning("There is no AnalyticsEventsSheet asset, or it is not located in resources");
                    }
                }
                return instance;
            }
        }

        private void OnEnable()
        {
            // Outside play mode the cache is built lazily by the indexer instead.
            if (Application.isPlaying)
                CreateKeyCache();
        }

        public AnalyticsEventRecord this[string key]
        {
            get
            {
                CreateKeyCache();

                AnalyticsEventRecord record;
                if (cacheKeyToRecord.TryGetValue(key, out record))
                {
                    return record;
                }

                Debug.LogErrorFormat("Item named '{0}' has no data in the AnalyticsEventsSheet sheet", key);
                return null;
            }
        }

        private void CreateKeyCache()
        {
            // Once built in play mode the cache is kept; in the editor it is discarded and rebuilt
            // on each call.
            if (Application.isPlaying && cacheKeyToRecord != null)
                return;

            cacheKeyToRecord = new Dictionary<string, AnalyticsEventRecord>();
            for (int i = 0; i < records.Count; i++)
            {
                // The first record with a given name wins. A record whose Event is null would make
                // the dictionary throw here, since Dictionary rejects null keys; OnValidate flags
                // such records.
                if (cacheKeyToRecord.ContainsKey(records[i].Event))
                {
                    Debug.LogError("Event is not a primary key as there are multiple records with the same value");
                    continue;
                }

                cacheKeyToRecord.Add(records[i].Event, records[i]);
            }
        }

        public bool ContainsKey(string key)
        {
            // Reads the cache without building it, so it needs OnEnable in play mode or an earlier
            // indexer call to have run first.
            return cacheKeyToRecord.ContainsKey(key);
        }

        public static string[] GetParameters(string key)
        {
            return Instance[key].Parameters;
        }

        public static string GetDescription(string key)
        {
            return Instance[key].Description;
        }

        public static string GetComment(string key)
        {
            return Instance[key].Comment;
        }

        /// <summary>
        /// Runs when the asset changes in the editor and only logs; records are left as they are.
        /// </summary>
        private void OnValidate()
        {
            if (records == null)
                return;

            // Check for any other records with the same key
            for (int i = 0; i < records.Count; i++)
            {
                if (records[i].Event == null)
                {
                    Debug.LogError("Found record with null-key", this);
                    continue;
                }


                // Starting at i + 1 compares each pair once, and the break logs at most one error
                // per earlier record. For example, three records named "a" give two errors: i=0
                // finds j=1, and i=1 finds j=2.
                for (int j = i + 1; j < records.Count; j++)
                {
                    if (records[i].Event == records[j].Event)
                    {
                        Debug.LogError("Found duplicate primary key " + records[i].Event, this);
                        break;
                    }
                }
            }
        }

    }
}

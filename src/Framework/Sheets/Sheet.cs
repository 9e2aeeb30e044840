using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.Sheets.CSV;
using UnityEngine;

namespace Pelsara.Framework.Sheets
{
    /// <summary>
    /// A data sheet asset whose records are read, when the asset is loaded, from the worksheet's
    /// comma-separated export shipped as the text asset "Sheets/&lt;sheet class name&gt;" in
    /// Resources. The records read as a read-only list.
    /// </summary>
    public abstract class Sheet<TRecord> : ScriptableObject, IList<TRecord>, ISerializationCallbackReceiver
    {
        private const string TABLES_FOLDER = "Sheets/";

        [SerializeField]
        protected List<TRecord> records = new List<TRecord>();

        public abstract string DocumentUrl { get; }
        public abstract string WorksheetName { get; }

        /// <summary>
        /// A transposed worksheet has its column names down the first column and one record per
        /// further column.
        /// </summary>
        public virtual bool IsTransposed
        {
            get { return false; }
        }

        public int Count
        {
            get { return records.Count; }
        }

        public TRecord this[int index]
        {
            get { return records[index]; }
        }

        void ISerializationCallbackReceiver.OnBeforeSerialize()
        {
        }

        /// <summary>
        /// The records are part of the asset's data: they are read with it, before anything wakes,
        /// so the sheet's own OnEnable, which indexes them, and the items whose OnEnable looks them up
        /// find them all.
        /// </summary>
        void ISerializationCallbackReceiver.OnAfterDeserialize()
        {
            TextAsset table = Resources.Load<TextAsset>(TABLES_FOLDER + GetType().Name);
            if (table == null)
            {
                Debug.LogError("There is no table " + TABLES_FOLDER + GetType().Name + " in resources");
                return;
            }
            records = new CSVTable<TRecord>(table.text, IsTransposed).GetAllRows().Select(row => row.Element).ToList();
        }

        TRecord IList<TRecord>.this[int index]
        {
            get { return records[index]; }
            set { throw new NotSupportedException(); }
        }

        bool ICollection<TRecord>.IsReadOnly
        {
            get { return true; }
        }

        int IList<TRecord>.IndexOf(TRecord item)
        {
            return records.IndexOf(item);
        }

        bool ICollection<TRecord>.Contains(TRecord item)
        {
            return records.Contains(item);
        }

        void ICollection<TRecord>.CopyTo(TRecord[] array, int arrayIndex)
        {
            records.CopyTo(array, arrayIndex);
        }

        public IEnumerator<TRecord> GetEnumerator()
        {
            return records.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        void ICollection<TRecord>.Add(TRecord item)
        {
            throw new NotSupportedException();
        }

        void IList<TRecord>.Insert(int index, TRecord item)
        {
            throw new NotSupportedException();
        }

        bool ICollection<TRecord>.Remove(TRecord item)
        {
            throw new NotSupportedException();
        }

        void IList<TRecord>.RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        void ICollection<TRecord>.Clear()
        {
            throw new NotSupportedException();
        }
    }
}

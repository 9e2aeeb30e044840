/*
 * Holds an in-memory object for one preference key and copies it from or to SaveFile only when
 * Load or Save is called, so changes made through Value persist only after Save.
 */
using UnityEngine;

namespace Pelsara.MTF
{
    public class SavedDataObject<TDataType> where TDataType : class, new()
    {
        private string key;

        private TDataType value;

        public SavedDataObject(string key, TDataType defaultValue)
        {
            this.key   = key;
            this.value = defaultValue;
        }

        public SavedDataObject(string key)
        {
            this.key   = key;
            this.value = new TDataType();
        }

        public void Load()
        {
            // Load ignores GetObject's return value and relies on the ref write, so a missing key
            // leaves the current value (the default or the earlier one) in place.
            SaveFile.GetObject(key, ref value);
        }

        public void Save()
        {
            SaveFile.SetObject(key, value);
        }

        public TDataType Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}

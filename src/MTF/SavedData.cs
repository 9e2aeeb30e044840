/*
 * Provides a typed handle for one preference key that reads and writes through SaveFile on every
 * access and caches nothing. The implicit conversion and Set each branch on TDataType to the
 * matching SaveFile getter or setter. Value's getter reuses the conversion and its setter calls
 * Set. int, float, bool and DateTime map to SaveFile calls. Any other struct throws
 * ArgumentException on the first read or write, not at construction.
 */
using System;

namespace Pelsara.MTF
{
    public class SavedData<TDataType> where TDataType : struct
    {
        private TDataType defaultValue;
        private string key;

        /// <summary>
        /// When no default is given, defaultValue is default(TDataType): 0, false or
        /// DateTime.MinValue.
        /// </summary>
        public SavedData (string key, TDataType defaultValue = default(TDataType))
        {
            this.defaultValue = defaultValue;
            this.key = key;
        }

        public static implicit operator TDataType(SavedData<TDataType> savedData)
        {
            // The double cast through object is needed because the compiler cannot convert the
            // type parameter straight to int; the typeof test ensures the unboxing matches.
            if (typeof(TDataType) == typeof(int))
            {
                return (TDataType) (object) SaveFile.GetInt(savedData.key, (int) (object) savedData.defaultValue);
            }
            else if (typeof(TDataType) == typeof(float))
            {
                return (TDataType) (object) SaveFile.GetFloat(savedData.key, (float) (object) savedData.defaultValue);
            }
            else if (typeof(TDataType) == typeof(bool))
            {
                return (TDataType) (object) SaveFile.GetBool(savedData.key, (bool) (object) savedData.defaultValue);
            }
            else if (typeof(TDataType) == typeof(string))
            {
                return (TDataType) (object) SaveFile.GetString(savedData.key, (string) (object) savedData.defaultValue);
            }
            else if (typeof(TDataType) == typeof(DateTime))
            {
                return (TDataType) (object) SaveFile.GetDateTime(savedData.key, (DateTime) (object) savedData.defaultValue);
            }
            else
            {
                throw new ArgumentException("UserData does not support type " + typeof(TDataType));
            }
        }

        public void Set (TDataType d)
        {
            if (typeof(TDataType) == typeof(int))
            {
                SaveFile.SetInt(key, (int) (object) d);
            }
            else if (typeof(TDataType) == typeof(float))
            {
                SaveFile.SetFloat(key, (float) (object) d);
            }
            else if (typeof(TDataType) == typeof(bool))
            {
                SaveFile.SetBool(key, (bool) (object) d);
            }
            else if (typeof(TDataType) == typeof(string))
            {
                SaveFile.SetString(key, (string) (object) d);
            }
            else if (typeof(TDataType) == typeof(DateTime))
            {
                SaveFile.SetDateTime(key, (DateTime) (object) d);
            }
            else
            {
                throw new ArgumentException("UserData does not support type " + typeof(TDataType));
            }
        }

        public TDataType Value
        {
            // Returning this goes through the implicit operator above, so every read of Value hits
            // PlayerPrefs.
            get { return this; }
            set { Set(value); }
        }

        public override string ToString()
        {
            // The concatenation uses Value's own ToString; for example, an int handle holding 3
            // gives "3".
            return string.Empty + Value;
        }
    }
}

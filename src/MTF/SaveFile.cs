/*
 * Stores the game's persistent values in Unity PlayerPrefs and adds long, DateTime, bool and
 * JSON-object support on top of the float, int and string types PlayerPrefs provides. Every
 * accessor except HasKey first calls Initialize. Once per session, Initialize compares a stored
 * version string with DEVELOPMENT_VERSION and wipes all prefs when they differ, so changing that
 * constant resets every save. Longs are kept as decimal strings, DateTimes as their tick count
 * through the long path, bools as 0 or 1 ints, and objects as compressed JSON produced by a shared
 * FullSerializer instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using System.Text;
using FullSerializer;

namespace Pelsara.MTF
{
    public static class SaveFile
    {
        private static readonly fsSerializer JsonSerializer = new fsSerializer();

        private const string DEVELOPMENT_VERSION_KEY = "SaveFile.Version";
        private const string DEVELOPMENT_VERSION     = "10";

        /// <summary>
        /// Static, so the version check happens at most once per session; later calls return
        /// immediately.
        /// </summary>
        private static bool isInitialized = false;

        private static void Initialize()
        {
            if (isInitialized)
                return;

            //Clear prefs when the game is updated
            string savedDevelopmentVersion = PlayerPrefs.GetString(DEVELOPMENT_VERSION_KEY, string.Empty);
            // On a first launch the stored value is the empty default, which also differs, so
            // DeleteAll runs on empty prefs and the version marker gets written.
            if (savedDevelopmentVersion != DEVELOPMENT_VERSION)
            {
                Debug.LogWarning("Save file is out-of-date. Clearing...");
                PlayerPrefs.DeleteAll();
                // The marker is written after DeleteAll so that the wipe does not erase it.
                PlayerPrefs.SetString(DEVELOPMENT_VERSION_KEY, DEVELOPMENT_VERSION);
            }

            isInitialized = true;
        }
        
        public static float GetFloat(string name, float defaultValue)
        {
            Initialize();
            return PlayerPrefs.GetFloat(name, defaultValue);
        }

        public static void SetFloat(string name, float value)
        {
            Initialize();
            PlayerPrefs.SetFloat(name, value);
        }

        public static int GetInt(string name, int defaultValue)
        {
            Initialize();
            return PlayerPrefs.GetInt(name, defaultValue);
        }

        public static void SetInt(string name, int value)
        {
            Initialize();
            PlayerPrefs.SetInt(name, value);
        }
        
        public static long GetLong(string name, long defaultValue)
        {
            Initialize();
            long result;
            // PlayerPrefs has no long type, so the value round-trips as text. For example,
            // 5000000000 is stored as "5000000000". A missing key yields the default's text, and
            // text that does not parse falls back to defaultValue.
            return !long.TryParse(PlayerPrefs.GetString(name, defaultValue.ToString()), out result) ? defaultValue : result;
        }

        public static void SetLong(string name, long value)
        {
            Initialize();
            PlayerPrefs.SetString(name, value.ToString());
        }
        
        public static DateTime GetDateTime(string name, DateTime defaultValue)
        {
            Initialize();
            // The default's tick count is passed as the long default, so a missing key returns
            // defaultValue unchanged.
            return new DateTime(GetLong(name, defaultValue.Ticks));
        }

        public static void SetDateTime(string name, DateTime value)
        {
            Initialize();
            SetLong(name, value.Ticks);
        }

        public static string GetString(string name, string defaultValue)
        {
            Initialize();
            return PlayerPrefs.GetString(name, defaultValue);
        }

        public static void SetString(string name, string value)
        {
            Initialize();
            PlayerPrefs.SetString(name, value);
        }

        public static bool GetBool(string name, bool defaultValue)
        {
            Initialize();
            // Any stored int other than 1 reads as false; for example, 2 gives false.
            return GetInt(name, (!defaultValue ? 0 : 1)) == 1;
        }

        public static void SetBool(string name, bool value)
        {
            Initialize();
            SetInt(name, (!value ? 0 : 1));
        }

        public static bool HasKey(string name)
        {
            return PlayerPrefs.HasKey(name);
        }

        /// <summary>
        /// Deserialization writes into the caller's object through the ref parameter. The return
        /// value is default(T) when the key is missing or empty, when parsing throws, or when
        /// deserialization fails. In the missing-key case the ref object is left untouched.
        /// </summary>
        public static T GetObject<T>(string name, ref T result)
        {
            Initialize();

            string jsonString = GetString(name, string.Empty);

            if (string.IsNullOrEmpty(jsonString))
            {
                return default(T);
            }

            try
            {
                fsData data = fsJsonParser.Parse(jsonString);
                fsResult serializationResult = JsonSerializer.TryDeserialize(data, ref result);
                if (serializationResult.Failed)
                {
                    Debug.LogError(serializationResult.FormattedMessages);
                    return default(T);
                }
                if (serializationResult.HasWarnings)
                {
                    Debug.LogWarning(serializationResult.FormattedMessages);
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);

                return default(T);
            }

            return result;
        }

        public static void SetObject<T>(string name, T obj)
        {
            Initialize();

            // A null object deletes the key, so a later GetObject sees an empty string and returns
            // default(T).
            if (obj == null)
            {
                PlayerPrefs.DeleteKey(name);
            }
            else
            {
                fsData data;
                // AssertSuccess throws if serialization failed, so nothing is written for that
                // key.
                JsonSerializer.TrySerialize(obj, out data).AssertSuccess();
                SetString(name, fsJsonPrinter.CompressedJson(data));
            }
        }

        public static string GetSerializedObject<T>(T obj)
        {
            Initialize();

            fsData data;
            var result = JsonSerializer.TrySerialize(obj, out data);
            // On failure a fixed message is returned instead of throwing, so the caller always
            // gets a string.
            if (result.Failed)
                return "Serialization failed";
            return fsJsonPrinter.CompressedJson(data);
        }


        /// <summary>
        /// Adds the save-format version to a crash report's custom data. Add throws if that key is
        /// already in the dictionary.
        /// </summary>
        public static void AddCustomData(Dictionary<string, string> customData)
        {
            customData.Add(DEVELOPMENT_VERSION_KEY, DEVELOPMENT_VERSION);
        }
    }
}

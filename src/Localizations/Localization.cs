using System.Collections.Generic;
using Pelsara.Framework.Helpers.CommaSeperatedValues;
using UnityEngine;

namespace Pelsara.Localizations
{
    /// <summary>
    /// Looks keys up in the translation table, the text asset "Localization" in Resources: a
    /// comma-separated table with a header row and the columns Key and Text. A key the table
    /// does not hold is returned as it is.
    /// </summary>
    public static class Localization
    {
        private const string TABLE_RESOURCE = "Localization";

        private static Dictionary<string, string> texts;

        public static string Localize(string key)
        {
            return Localize(key, false, null);
        }

        /// <summary>
        /// With replaceParameters set, each "{name}" in the text is replaced by the value of the
        /// parameter of that name.
        /// </summary>
        public static string Localize(string key, bool replaceParameters, IDictionary<string, LocalizationParameterDelegate> parameters)
        {
            string text;
            if (string.IsNullOrEmpty(key) || !Texts.TryGetValue(key, out text))
            {
                return key;
            }
            if (replaceParameters && parameters != null)
            {
                foreach (KeyValuePair<string, LocalizationParameterDelegate> parameter in parameters)
                {
                    text = text.Replace("{" + parameter.Key + "}", System.Convert.ToString(parameter.Value()));
                }
            }
            return text;
        }

        private static Dictionary<string, string> Texts
        {
            get
            {
                if (texts == null)
                {
                    texts = new Dictionary<string, string>();
                    TextAsset table = Resources.Load<TextAsset>(TABLE_RESOURCE);
                    if (table == null)
                    {
                        Debug.LogError("There is no translation table " + TABLE_RESOURCE + " in resources");
                        return texts;
                    }
                    List<string[]> rows = CommaSeperatedValuesReader.Read(table.text);
                    for (int i = 1; i < rows.Count; i++)
                    {
                        if (rows[i].Length >= 2)
                        {
                            texts[rows[i][0]] = rows[i][1];
                        }
                    }
                }
                return texts;
            }
        }
    }
}

// Stand-in for Unity IAP's MiniJson (UnityEngine.Purchasing): JSON text to dictionaries, lists and values.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace UnityEngine.Purchasing
{
    public static class MiniJson
    {
        /// <summary>
        /// Date-like strings become DateTime through JToken.Parse; MiniJson keeps them as strings.
        /// </summary>
        public static object JsonDecode(string json) => Convert(JToken.Parse(json));

        private static object Convert(JToken token)
        {
            switch (token)
            {
                case JObject obj:
                    return obj.Properties().ToDictionary(p => p.Name, p => Convert(p.Value));
                case JArray array:
                    return array.Select(Convert).ToList();
                case JValue value:
                    return value.Value;
                default:
                    return null;
            }
        }
    }
}

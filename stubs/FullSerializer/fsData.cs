// Stand-in for FullSerializer.fsData (a parsed JSON value); wraps a Newtonsoft.Json token.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace FullSerializer
{
    public sealed class fsData
    {
        internal readonly JToken Token;

        internal fsData(JToken token)
        {
            Token = token;
        }

        /// <summary>
        /// New dictionary each call; FullSerializer returns the stored one.
        /// </summary>
        public Dictionary<string, fsData> AsDictionary =>
            ((JObject)Token).Properties().ToDictionary(p => p.Name, p => new fsData(p.Value));

        public List<fsData> AsList => ((JArray)Token).Select(t => new fsData(t)).ToList();

        public string AsString => (string)Token;
    }
}

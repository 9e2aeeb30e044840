// Stand-in for FullSerializer.fsJsonParser / fsJsonPrinter (JSON text to and from fsData), using Newtonsoft.Json.
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FullSerializer
{
    public static class fsJsonParser
    {
        // Throws on malformed input, as FullSerializer's Parse(string) does.
        public static fsData Parse(string input)
        {
            using (var reader = new JsonTextReader(new StringReader(input)) { DateParseHandling = DateParseHandling.None })
            {
                return new fsData(JToken.ReadFrom(reader));
            }
        }
    }

    public static class fsJsonPrinter
    {
        public static string CompressedJson(fsData data) => data.Token.ToString(Formatting.None);
    }
}

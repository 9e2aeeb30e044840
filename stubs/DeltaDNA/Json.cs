// Stand-in for DeltaDNA.MiniJSON.Json: writes dictionaries, lists, strings, numbers and bools as JSON text.
using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace DeltaDNA.MiniJSON
{
    public static class Json
    {
        /// <summary>
        /// Only Serialize exists here, while MiniJSON also has Deserialize.
        /// </summary>
        public static string Serialize(object obj)
        {
            var builder = new StringBuilder();
            Write(builder, obj);
            return builder.ToString();
        }

        private static void Write(StringBuilder builder, object value)
        {
            switch (value)
            {
                case null:
                    builder.Append("null");
                    break;
                case string text:
                    WriteString(builder, text);
                    break;
                case bool flag:
                    builder.Append(flag ? "true" : "false");
                    break;
                case IDictionary dictionary:
                    builder.Append('{');
                    bool first = true;
                    foreach (DictionaryEntry entry in dictionary)
                    {
                        builder.Append(first ? "" : ",");
                        first = false;
                        WriteString(builder, entry.Key.ToString());
                        builder.Append(':');
                        Write(builder, entry.Value);
                    }
                    builder.Append('}');
                    break;
                case IList list:
                    builder.Append('[');
                    for (int i = 0; i < list.Count; i++)
                    {
                        builder.Append(i > 0 ? "," : "");
                        Write(builder, list[i]);
                    }
                    builder.Append(']');
                    break;
                case Enum _:
                    WriteString(builder, value.ToString());
                    break;
                case IConvertible number when number.GetTypeCode() >= TypeCode.SByte && number.GetTypeCode() <= TypeCode.Decimal:
                    builder.Append(number.ToString(CultureInfo.InvariantCulture));
                    break;
                default:
                    WriteString(builder, value.ToString());
                    break;
            }
        }

        private static void WriteString(StringBuilder builder, string text)
        {
            builder.Append('"');
            foreach (char c in text)
            {
                switch (c)
                {
                    case '"': builder.Append("\\\""); break;
                    case '\\': builder.Append("\\\\"); break;
                    case '\n': builder.Append("\\n"); break;
                    case '\r': builder.Append("\\r"); break;
                    case '\t': builder.Append("\\t"); break;
                    default:
                        if (c < ' ')
                        {
                            builder.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            builder.Append(c);
                        }
                        break;
                }
            }
            builder.Append('"');
        }
    }
}

// Stand-in for FullSerializer.fsSerializer (object <-> JSON); hands the work to Newtonsoft.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace FullSerializer
{
    public class fsSerializer
    {
        // How references to engine objects (assets such as enum items) are saved: by a stable key.
        // The game's data layer sets these; the default writes the object's name and reads nothing back.
        public static class UnityObjectConverter
        {
            public static Func<object, string> Write = o => ((UnityEngine.Object)o).name;
            public static Func<Type, string, object> Read = (type, key) => null;
        }

        /// <summary>
        /// No reference tracking: a loop in the object graph makes TrySerialize fail, and an object
        /// reached twice is written twice, where FullSerializer writes $id and $ref entries.
        /// </summary>
        private static readonly JsonSerializer Json = JsonSerializer.Create(new JsonSerializerSettings
        {
            ContractResolver = new UnityFieldsResolver(),
            TypeNameHandling = TypeNameHandling.Auto,
            DateParseHandling = DateParseHandling.None,
            Converters = { new UnityObjectJsonConverter(), new DictionaryJsonConverter() },
        });

        public fsResult TrySerialize<T>(T instance, out fsData data)
        {
            data = null;
            try
            {
                var writer = new JTokenWriter();
                Json.Serialize(writer, instance, typeof(T));
                data = new fsData(writer.Token);
                return fsResult.Success;
            }
            catch (Exception e)
            {
                return fsResult.Fail(e.Message);
            }
        }

        // Fills an existing object in place (fields missing from the data keep their values); otherwise creates one.
        public fsResult TryDeserialize<T>(fsData data, ref T instance)
        {
            try
            {
                if (instance != null && !typeof(T).IsValueType && data.Token.Type == JTokenType.Object && data.Token["$type"] == null)
                {
                    Json.Populate(data.Token.CreateReader(), instance);
                }
                else
                {
                    instance = (T)data.Token.ToObject(typeof(T), Json);
                }
                return fsResult.Success;
            }
            catch (Exception e)
            {
                return fsResult.Fail(e.Message);
            }
        }

        // The fields Unity serializes: public ones and [SerializeField] ones; not static, readonly, delegates or [NonSerialized].
        private class UnityFieldsResolver : DefaultContractResolver
        {
            /// <summary>
            /// Properties are never saved here, while FullSerializer by default also saves public
            /// auto-properties.
            /// </summary>
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var members = new List<MemberInfo>();
                for (Type t = objectType; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && !typeof(Delegate).IsAssignableFrom(f.FieldType)
                            && (f.IsPublic || f.IsDefined(typeof(UnityEngine.SerializeField))))
                        {
                            members.Add(f);
                        }
                    }
                }
                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                property.Readable = property.Writable = true;
                // Saved lists replace the current ones instead of being appended to them.
                if (typeof(IList).IsAssignableFrom(property.PropertyType))
                {
                    property.ObjectCreationHandling = ObjectCreationHandling.Replace;
                }
                return property;
            }

            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                JsonObjectContract contract = base.CreateObjectContract(objectType);
                // Like FullSerializer: the parameterless constructor if there is one, else an object built without one.
                ConstructorInfo ctor = objectType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (!objectType.IsAbstract && !objectType.IsInterface)
                {
                    contract.DefaultCreator = ctor != null ? () => ctor.Invoke(null) : () => RuntimeHelpers.GetUninitializedObject(objectType);
                    contract.DefaultCreatorNonPublic = false;
                }
                if (typeof(UnityEngine.ISerializationCallbackReceiver).IsAssignableFrom(objectType))
                {
                    contract.OnSerializingCallbacks.Add((o, c) => ((UnityEngine.ISerializationCallbackReceiver)o).OnBeforeSerialize());
                    contract.OnDeserializedCallbacks.Add((o, c) => ((UnityEngine.ISerializationCallbackReceiver)o).OnAfterDeserialize());
                }
                return contract;
            }
        }

        private class UnityObjectJsonConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType) => typeof(UnityEngine.Object).IsAssignableFrom(objectType);

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) =>
                writer.WriteValue(UnityObjectConverter.Write(value));

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) =>
                reader.TokenType == JsonToken.Null ? null : UnityObjectConverter.Read(objectType, (string)reader.Value);
        }

        // Dictionaries as [{"Key":..,"Value":..}] so that any key type (enum items, ints) round-trips.
        // Reading fills the existing value objects of keys already present.
        private class DictionaryJsonConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType) =>
                objectType.IsGenericType && objectType.GetGenericTypeDefinition() == typeof(Dictionary<,>);

            /// <summary>
            /// Always the array form, even for string keys; FullSerializer writes a plain JSON
            /// object when every key serializes to a string.
            /// </summary>
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                Type[] types = value.GetType().GetGenericArguments();
                writer.WriteStartArray();
                foreach (DictionaryEntry entry in (IDictionary)value)
                {
                    writer.WriteStartObject();
                    writer.WritePropertyName("Key");
                    serializer.Serialize(writer, entry.Key, types[0]);
                    writer.WritePropertyName("Value");
                    serializer.Serialize(writer, entry.Value, types[1]);
                    writer.WriteEndObject();
                }
                writer.WriteEndArray();
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.Null)
                {
                    return null;
                }
                Type[] types = objectType.GetGenericArguments();
                var dictionary = (IDictionary)(existingValue ?? Activator.CreateInstance(objectType));
                foreach (JToken pair in JArray.Load(reader))
                {
                    object key = pair["Key"].ToObject(types[0], serializer);
                    if (key == null)
                    {
                        continue; // an asset that no longer exists
                    }
                    JToken value = pair["Value"];
                    object current = dictionary.Contains(key) ? dictionary[key] : null;
                    if (current != null && value.Type == JTokenType.Object && value["$type"] == null && !(current is UnityEngine.Object))
                    {
                        serializer.Populate(value.CreateReader(), current);
                    }
                    else
                    {
                        dictionary[key] = value.ToObject(types[1], serializer);
                    }
                }
                return dictionary;
            }
        }
    }
}

// Stand-in for the engine's serialization rules (which fields a scene, prefab or asset stores).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class SerializedFields
    {
        private static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();

        // Fields the engine serializes: public or [SerializeField], not static/readonly/[NonSerialized],
        // of a serializable type; base classes included.
        internal static FieldInfo[] Of(Type type)
        {
            if (cache.TryGetValue(type, out FieldInfo[] fields))
            {
                return fields;
            }
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || HasAttribute(f, "SerializeField")) || !IsSerializableType(f.FieldType))
                    {
                        continue;
                    }
                    list.Add(f);
                }
            }
            fields = list.ToArray();
            cache[type] = fields;
            return fields;
        }

        /// <summary>
        /// Any attribute class with this name counts, whatever its namespace; Unity honours only
        /// its own UnityEngine.SerializeField.
        /// </summary>
        internal static bool HasAttribute(MemberInfo m, string name) =>
            m.GetCustomAttributes(true).Any(a => a.GetType().Name == name || a.GetType().Name == name + "Attribute");

        internal static bool IsListType(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        internal static Type ElementType(Type t) => t.IsArray ? t.GetElementType() : IsListType(t) ? t.GetGenericArguments()[0] : null;

        internal static bool IsSerializableType(Type t)
        {
            Type element = ElementType(t);
            if (element != null)
            {
                return ElementType(element) == null && IsSerializableType(element);
            }
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || IsPlainSerializable(t);
        }

        // A [Serializable] class or struct of the game's or the engine's own (not a System collection, not a delegate).
        internal static bool IsPlainSerializable(Type t) =>
            !t.IsInterface && !t.IsPointer && !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t)
            && (t.IsDefined(typeof(SerializableAttribute), false) || t.IsValueType && t.Namespace == "UnityEngine")
            && !(t.Namespace ?? "").StartsWith("System") && (!t.IsGenericType || !t.IsGenericTypeDefinition);
    }
}

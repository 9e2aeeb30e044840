// Stand-in for missing scene and prefab content: blank placeholders in serialized fields left null.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    // When a component is added (before its Awake), each serialized field that is still null gets a blank
    // placeholder: a Component type -> a new child object named after the field holding that component (a
    // RectTransform child under a RectTransform); GameObject -> a new child object; List<T> -> empty list;
    // T[] -> empty array; string -> ""; a [Serializable] class (UnityEvents too) -> a new instance, filled the same
    // way. An abstract UI Graphic gets a blank Image, an AnimationClip a blank clip, and an array sized by an
    // enum ([EnumAsIndex]) one placeholder a value. Other interfaces, abstract types, the bare
    // Component/Behaviour/MonoBehaviour and other assets (ScriptableObject, Sprite, ...) stay null. Nesting stops
    // at MaxDepth and at a type already being filled above.
    internal static class Placeholders
    {
        private const int MaxDepth = 3;
        private static readonly List<Type> chain = new List<Type>();

        // given: names of fields a prefab file sets, left as it sets them (null too).
        internal static void Fill(Component c, ICollection<string> given = null) => FillFields(c, c.gameObject, given);

        // Runs code (an Awake) that adds components of its own: they are filled as if added at the top.
        internal static void Outside(Action action)
        {
            Type[] saved = chain.ToArray();
            chain.Clear();
            try
            {
                action();
            }
            finally
            {
                chain.Clear();
                chain.AddRange(saved);
            }
        }

        private static void FillFields(object target, GameObject owner, ICollection<string> given = null)
        {
            Type type = target.GetType();
            if (chain.Count >= MaxDepth || chain.Contains(type))
            {
                return;
            }
            chain.Add(type);
            try
            {
                foreach (FieldInfo f in SerializedFields.Of(type))
                {
                    if (f.FieldType.IsValueType || f.GetValue(target) != null || given != null && given.Contains(f.Name))
                    {
                        continue;
                    }
                    object value = EnumIndexedArray(f, owner) ?? Make(f.FieldType, f.Name, owner);
                    if (value != null)
                    {
                        f.SetValue(target, value);
                    }
                }
            }
            finally
            {
                chain.RemoveAt(chain.Count - 1);
            }
        }

        private static object Make(Type t, string name, GameObject owner)
        {
            if (t == typeof(string))
            {
                return "";
            }
            if (t.IsArray)
            {
                return Array.CreateInstance(t.GetElementType(), 0);
            }
            if (SerializedFields.IsListType(t))
            {
                return Activator.CreateInstance(t);
            }
            if (t.IsAbstract && typeof(UI.Graphic).IsAssignableFrom(t))
            {
                t = typeof(UI.Image);
            }
            if (t == typeof(AnimationClip))
            {
                return new AnimationClip();
            }
            if (t.IsAbstract || t.IsInterface || chain.Contains(t) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour))
            {
                return null;
            }
            if (t == typeof(GameObject))
            {
                return NewChild(name, owner);
            }
            if (typeof(Component).IsAssignableFrom(t))
            {
                GameObject child = NewChild(name, owner);
                if (t == typeof(RectTransform))
                {
                    return child.UpgradeToRect();
                }
                return t == typeof(Transform) ? child.transform : child.AddComponent(t);
            }
            if (typeof(Object).IsAssignableFrom(t) || !SerializedFields.IsPlainSerializable(t))
            {
                return null;
            }
            object o = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true)
                : RuntimeHelpers.GetUninitializedObject(t);
            FillFields(o, owner);
            return o;
        }

        // An array indexed by an enum ([EnumAsIndex(typeof(E))], whose drawer sizes it to E) gets one placeholder a value.
        private static Array EnumIndexedArray(FieldInfo f, GameObject owner)
        {
            foreach (CustomAttributeData a in f.GetCustomAttributesData())
            {
                if (f.FieldType.IsArray && a.AttributeType.Name == "EnumAsIndexAttribute" && a.ConstructorArguments.Count > 0 && a.ConstructorArguments[0].Value is Type e)
                {
                    Array array = Array.CreateInstance(f.FieldType.GetElementType(), Enum.GetValues(e).Length);
                    for (int i = 0; i < array.Length; i++)
                    {
                        array.SetValue(Make(array.GetType().GetElementType(), f.Name + i, owner), i);
                    }
                    return array;
                }
            }
            return null;
        }

        private static GameObject NewChild(string name, GameObject owner)
        {
            var child = new GameObject(name);
            if (owner.transform is RectTransform)
            {
                child.UpgradeToRect();
            }
            child.transform.SetParent(owner.transform, false);
            return child;
        }
    }
}

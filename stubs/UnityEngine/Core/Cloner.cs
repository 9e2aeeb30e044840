// Stand-in for the engine's Object.Instantiate copy (hierarchy clone, serialized fields, references remapped).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        private static readonly Dictionary<Type, FieldInfo[]> copyable = new Dictionary<Type, FieldInfo[]>();
        private static readonly Type[] engineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(ScriptableObject) };

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
        {
            if (!Object.Alive(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            var map = new Dictionary<Object, Object>();
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                Object copy = (Object)New(original.GetType());
                map[original] = copy;
                CopyFields(original, copy, map, 0);
                copy.name = original.name + "(Clone)";
                if (copy is ScriptableObject)
                {
                    Messages.Call(copy, "Awake");
                    Messages.Call(copy, "OnEnable");
                }
                return copy;
            }
            var made = new List<GameObject>();
            GameObject root = CloneObject(source, null, map, made);
            root.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, map, 0);
                }
            }
            if (!position.HasValue && (parent == null || worldPositionStays))
            {
                // The copy starts where the original is in the world.
                root.transform.position = source.transform.position;
                root.transform.rotation = source.transform.rotation;
            }
            if (parent != null)
            {
                root.transform.SetParent(parent, worldPositionStays);
            }
            if (position.HasValue)
            {
                root.transform.position = position.Value;
                root.transform.rotation = rotation.Value;
            }
            foreach (GameObject go in made)
            {
                go.isAsset = false;
            }
            if (root.activeInHierarchy)
            {
                Lifecycle.HierarchyActivationChanged(root, true);
            }
            return map[original];
        }

        private static GameObject CloneObject(GameObject source, GameObject parent, Dictionary<Object, Object> map, List<GameObject> made)
        {
            Transform st = source.transform;
            Transform tt = st is RectTransform ? new RectTransform() : new Transform();
            // Built as a template (inactive) until the whole copy is wired.
            var go = new GameObject(source.name, tt, source.activeSelf) { isAsset = true, tag = source.tag, layer = source.layer };
            made.Add(go);
            map[source] = go;
            map[st] = tt;
            tt.CopyLocalFrom(st);
            if (parent != null)
            {
                tt.parentValue = parent.transform;
                parent.transform.children.Add(tt);
            }
            foreach (Component c in source.components.ToArray())
            {
                if (c is Transform || !Object.Alive(c))
                {
                    continue;
                }
                var cc = (Component)New(c.GetType());
                if (c is Behaviour b)
                {
                    ((Behaviour)cc).SetEnabledSilently(b.enabled);
                }
                Lifecycle.Attach(go, cc);
                map[c] = cc;
            }
            foreach (Transform child in st.children.ToArray())
            {
                CloneObject(child.gameObject, go, map, made);
            }
            return go;
        }

        private static object New(Type type) =>
            type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : RuntimeHelpers.GetUninitializedObject(type);

        // The game's types copy what the engine serializes; the stand-ins' own types (this assembly) copy every
        // field but delegates and [NonSerialized] ones, as their native state would be.
        private static FieldInfo[] Copyable(Type type)
        {
            if (copyable.TryGetValue(type, out FieldInfo[] fields))
            {
                return fields;
            }
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object) && !engineBases.Contains(t); t = t.BaseType)
            {
                if (t.Assembly != typeof(Object).Assembly)
                {
                    list.AddRange(SerializedFields.Of(t).Where(f => f.DeclaringType == t));
                    continue;
                }
                list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => !f.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(f.FieldType)));
            }
            fields = list.ToArray();
            copyable[type] = fields;
            return fields;
        }

        private static void CopyFields(object source, object target, Dictionary<Object, Object> map, int depth)
        {
            (source as ISerializationCallbackReceiver)?.OnBeforeSerialize();
            foreach (FieldInfo f in Copyable(source.GetType()))
            {
                f.SetValue(target, CopyValue(f.GetValue(source), map, depth));
            }
            (target as ISerializationCallbackReceiver)?.OnAfterDeserialize();
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            switch (value)
            {
                // A null value stays null in the copy here; Unity's serializer gives a null
                // string, array, list or serializable-class field of a game type (outside
                // [SerializeReference]) an empty string, an empty collection or a new instance in
                // the clone.
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case string _:
                case ValueType _:
                    return value;
                case Array a:
                    Array array = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++)
                    {
                        array.SetValue(CopyValue(a.GetValue(i), map, depth), i);
                    }
                    return array;
                case Events.UnityEventBase _:
                    // Listeners added by code are not part of the copy.
                    return New(value.GetType());
            }
            Type type = value.GetType();
            if (SerializedFields.IsListType(type))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    list.Add(CopyValue(item, map, depth));
                }
                return list;
            }
            if (value is IDictionary dictionary && type.GetConstructor(Type.EmptyTypes) != null)
            {
                var copy = (IDictionary)Activator.CreateInstance(type);
                foreach (DictionaryEntry e in dictionary)
                {
                    copy[e.Key] = CopyValue(e.Value, map, depth);
                }
                return copy;
            }
            if (SerializedFields.IsPlainSerializable(type) && depth < 10)
            {
                object copy = New(type);
                CopyFields(value, copy, map, depth + 1);
                return copy;
            }
            return value;
        }
    }
}

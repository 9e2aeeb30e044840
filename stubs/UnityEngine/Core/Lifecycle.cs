// Stand-in for the engine's object lifecycle (Awake/OnEnable/OnDisable/OnDestroy messages found by name).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        private static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo Find(Type type, string name, int parameters = 0)
        {
            if (cache.TryGetValue((type, name, parameters), out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(Object) && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == parameters);
            }
            cache[(type, name, parameters)] = found;
            return found;
        }

        // Calls the message if the object has it; exceptions are logged like the engine does.
        internal static object Call(object target, string name, params object[] args)
        {
            MethodInfo m = Find(target.GetType(), name, args.Length);
            if (m == null)
            {
                return null;
            }
            try
            {
                return m.Invoke(target, args.Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, target as Object);
                return null;
            }
        }
    }

    internal static class Lifecycle
    {
        // Every live MonoBehaviour, for the frame loop.
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();

        // fill false: the caller fills the placeholders itself (a prefab file, after setting the fields it gives).
        internal static Component Add(GameObject go, Type type, bool fill = true)
        {
            foreach (Type required in RequiredTypes(type))
            {
                if (required == typeof(RectTransform))
                {
                    go.UpgradeToRect();
                }
                else if (!typeof(Transform).IsAssignableFrom(required) && go.GetComponent(required) == null)
                {
                    go.AddComponent(required);
                }
            }
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(go, c);
            if (fill)
            {
                // Fills serialized fields left null with placeholders, including new child
                // GameObjects for component and GameObject fields. Unity's AddComponent leaves
                // unassigned object references null and creates no objects.
                Placeholders.Fill(c);
            }
            if (go.activeInHierarchy)
            {
                Placeholders.Outside(() => Wake(c));
            }
            return c;
        }

        internal static void Attach(GameObject go, Component c)
        {
            c.gameObjectValue = go;
            go.components.Add(c);
            if (c is MonoBehaviour mb)
            {
                Behaviours.Add(mb);
            }
        }

        // [RequireComponent(typeof(X))]: the attribute's Type-valued fields and properties.
        private static IEnumerable<Type> RequiredTypes(Type type)
        {
            foreach (object a in type.GetCustomAttributes(true))
            {
                Type at = a.GetType();
                if (at.Name != "RequireComponent" && at.Name != "RequireComponentAttribute")
                {
                    continue;
                }
                foreach (FieldInfo f in at.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (f.FieldType == typeof(Type) && f.GetValue(a) is Type t)
                    {
                        yield return t;
                    }
                }
            }
        }

        // Awake (once) and OnEnable for a component on an active object.
        internal static void Wake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Messages.Call(c, "Awake");
            }
            if (c is Behaviour b && b.enabled && !b.enabledCalled && Object.Alive(b) && b.gameObject.activeInHierarchy)
            {
                b.enabledCalled = true;
                Messages.Call(b, "OnEnable");
            }
        }

        internal static void Disable(Component c)
        {
            if (c is Behaviour b && b.enabledCalled)
            {
                b.enabledCalled = false;
                Messages.Call(b, "OnDisable");
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!Object.Alive(b) || !b.gameObject.activeInHierarchy)
            {
                return;
            }
            if (b.enabled)
            {
                Wake(b);
            }
            else
            {
                Disable(b);
            }
        }

        internal static void HierarchyActivationChanged(GameObject go, bool active)
        {
            foreach (Transform t in go.transform.SelfAndDescendants().ToArray())
            {
                GameObject g = t.gameObject;
                if (!Object.Alive(g) || g != go && !g.activeSelf)
                {
                    continue;
                }
                foreach (Component c in g.components.ToArray())
                {
                    if (!Object.Alive(c))
                    {
                        continue;
                    }
                    if (active && g.activeInHierarchy)
                    {
                        Wake(c);
                    }
                    else if (!active)
                    {
                        Disable(c);
                        if (c is MonoBehaviour mb)
                        {
                            Coroutines.StopAll(mb);
                        }
                    }
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.Alive(obj))
            {
                return;
            }
            if (obj is GameObject go)
            {
                Transform[] all = go.transform.SelfAndDescendants().ToArray();
                foreach (Transform t in all)
                {
                    foreach (Component c in t.gameObject.components.ToArray())
                    {
                        Disable(c);
                    }
                }
                foreach (Transform t in all)
                {
                    foreach (Component c in t.gameObject.components.ToArray())
                    {
                        DestroyComponent(c);
                    }
                }
                go.transform.parentValue?.children.Remove(go.transform);
                foreach (Transform t in all)
                {
                    GameObject.All.Remove(t.gameObject);
                    t.gameObject.destroyed = true;
                }
            }
            else if (obj is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
            }
            else if (obj is Component c)
            {
                Disable(c);
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else
            {
                Messages.Call(obj, "OnDisable");
                Messages.Call(obj, "OnDestroy");
                obj.destroyed = true;
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c.destroyed)
            {
                return;
            }
            if (c is MonoBehaviour mb)
            {
                Coroutines.StopAll(mb);
                Behaviours.Remove(mb);
            }
            if (c.awoken)
            {
                Messages.Call(c, "OnDestroy");
            }
            c.destroyed = true;
        }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Pelsara.Framework.TweakPanel
{
    /// <summary>
    /// Debug panel of development builds. It lists the registered objects and the scene's behaviours whose class is
    /// [TweakableClass], by category, with their [TweakableField] members and [TweakAction] methods; it runs an
    /// action and then refreshes or closes as the action's DoAfterAction says. Other builds have no panel.
    /// </summary>
    public static class TweakPanel
    {
        private const BindingFlags DeclaredMembers = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly List<object> tweakableObjects = new List<object>();

        private static bool isOpen;

        /// <summary>
        /// A development build has the panel.
        /// </summary>
        public static bool BuildHasTweakPanel
        {
            get { return Debug.isDebugBuild; }
        }

        /// <summary>
        /// True while the panel is shown.
        /// </summary>
        public static bool IsOpen
        {
            get { return isOpen; }
        }

        public static void RegisterTweakableObject(object instance)
        {
            tweakableObjects.Add(instance);
        }

        public static void UnregisterTweakableObject(object instance)
        {
            tweakableObjects.Remove(instance);
        }

        public static void Open()
        {
            isOpen = BuildHasTweakPanel;
        }

        public static void Close()
        {
            isOpen = false;
        }

        /// <summary>
        /// Runs the action of that name with the panel shown, on the object of that title when several objects have
        /// the action, then closes the panel if the action's DoAfterAction says so.
        /// </summary>
        public static void RunAction(string name, string title)
        {
            var targets = Entries().Where(entry => (title.Length == 0 || entry.Key == title) && Action(entry.Value.GetType(), name) != null).ToList();
            if (targets.Count != 1)
            {
                throw new ArgumentException(targets.Count == 0 ? "no tweak action " + name + " " + title : name + " is on " + string.Join(", ", targets.Select(entry => entry.Key)));
            }

            MethodInfo action = Action(targets[0].Value.GetType(), name);
            Open();
            action.Invoke(action.IsStatic ? null : targets[0].Value, BindingFlags.DoNotWrapExceptions, null, null, null);
            if (action.GetCustomAttribute<TweakActionAttribute>().DoAfterAction == DoAfterAction.Close)
            {
                Close();
            }
        }

        /// <summary>
        /// The panel as text: each category, its objects by title, their fields with their values and their actions.
        /// </summary>
        public static string Describe()
        {
            var text = new StringBuilder();
            foreach (var category in Entries().GroupBy(entry => Class(entry.Value.GetType()).Category).OrderBy(category => category.Key, StringComparer.Ordinal))
            {
                text.Append(category.Key).Append('\n');
                foreach (KeyValuePair<string, object> entry in category)
                {
                    text.Append("  ").Append(entry.Key).Append('\n');
                    foreach (MemberInfo field in Members(entry.Value.GetType()).Where(member => member.IsDefined(typeof(TweakableFieldAttribute), false)))
                    {
                        object value = field is FieldInfo info ? info.GetValue(entry.Value) : ((PropertyInfo)field).GetValue(entry.Value);
                        bool readOnly = (field.GetCustomAttribute<TweakableFieldAttribute>().Flags & TweakFlag.ReadOnly) != 0;
                        text.Append("    ").Append(field.Name).Append(readOnly ? " (read-only)" : "").Append(": ")
                            .Append(Format(value).TrimEnd('\n').Replace("\n", "\n      ")).Append('\n');
                    }

                    string[] actions = Members(entry.Value.GetType()).Where(member => member.IsDefined(typeof(TweakActionAttribute), false)).Select(action => action.Name).ToArray();
                    if (actions.Length > 0)
                    {
                        text.Append("    actions: ").Append(string.Join(", ", actions)).Append('\n');
                    }
                }
            }

            return text.ToString();
        }

        /// <summary>
        /// The panel's objects by title: the registered ones, then the scene's tweakable behaviours. "Title#N" is the
        /// N-th object of that title.
        /// </summary>
        private static List<KeyValuePair<string, object>> Entries()
        {
            var entries = new List<KeyValuePair<string, object>>();
            var counts = new Dictionary<string, int>();
            IEnumerable<object> behaviours = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>();
            foreach (object instance in tweakableObjects.Concat(behaviours).Distinct().Where(instance => Class(instance.GetType()) != null))
            {
                string title = Title(instance);
                counts[title] = counts.TryGetValue(title, out int count) ? count + 1 : 1;
                entries.Add(new KeyValuePair<string, object>(counts[title] > 1 ? title + "#" + counts[title] : title, instance));
            }

            return entries;
        }

        private static TweakableClassAttribute Class(Type type)
        {
            return type.GetCustomAttribute<TweakableClassAttribute>(true);
        }

        /// <summary>
        /// The value of the member that TitleProperty names, else the class's name.
        /// </summary>
        private static string Title(object instance)
        {
            string property = Class(instance.GetType()).TitleProperty;
            return property == null ? instance.GetType().Name : Format(Members(instance.GetType()).OfType<PropertyInfo>().First(member => member.Name == property).GetValue(instance));
        }

        /// <summary>
        /// The fields, properties and methods that the class and its base classes declare, the class's own first.
        /// </summary>
        private static IEnumerable<MemberInfo> Members(Type type)
        {
            for (; type != null; type = type.BaseType)
            {
                foreach (MemberInfo member in type.GetFields(DeclaredMembers).Cast<MemberInfo>().Concat(type.GetProperties(DeclaredMembers)).Concat(type.GetMethods(DeclaredMembers)))
                {
                    yield return member;
                }
            }
        }

        private static MethodInfo Action(Type type, string name)
        {
            return Members(type).OfType<MethodInfo>().FirstOrDefault(method => method.Name == name && method.IsDefined(typeof(TweakActionAttribute), false));
        }

        private static string Format(object value)
        {
            if (value == null)
            {
                return "null";
            }

            if (value is string text)
            {
                return text;
            }

            if (value is IDictionary dictionary)
            {
                return "{" + string.Join(", ", dictionary.Keys.Cast<object>().Select(key => Format(key) + ": " + Format(dictionary[key]))) + "}";
            }

            if (value is IEnumerable items)
            {
                return "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]";
            }

            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}

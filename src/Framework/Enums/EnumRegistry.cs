using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using FullSerializer;
using Pelsara.Framework.Helpers.CommaSeperatedValues;
using UnityEngine;

[assembly: InternalsVisibleTo("MTF.Tests")]

namespace Pelsara.Framework.Enums
{
    /// <summary>
    /// Finds enum sets by their key. The registry table, the text asset "Enums/EnumRegistry" in
    /// Resources, lists each set's key and the Resources path of its asset (columns Key and
    /// Resource); a set is loaded when it is first asked for, once.
    /// </summary>
    public static class EnumRegistry
    {
        private const string REGISTRY_RESOURCE = "Enums/EnumRegistry";

        private static Dictionary<string, string> resources;
        private static readonly Dictionary<string, Enum> enums = new Dictionary<string, Enum>();

        /// <summary>
        /// Saved data refers to an enum item by its key, so items round-trip through the
        /// serializer as the same assets.
        /// </summary>
#pragma warning disable CA2255 // runs when the game's assembly loads, before any saved data is read
        [ModuleInitializer]
#pragma warning restore CA2255
        internal static void RegisterItemConverter()
        {
            Func<object, string> write = fsSerializer.UnityObjectConverter.Write;
            Func<Type, string, object> read = fsSerializer.UnityObjectConverter.Read;
            fsSerializer.UnityObjectConverter.Write = o => o is EnumItem item ? item.EnumItemGuid : write(o);
            fsSerializer.UnityObjectConverter.Read = (type, key) =>
                typeof(EnumItem).IsAssignableFrom(type) ? FindEnumItem(type, item => item.EnumItemGuid == key) : read(type, key);
        }

        /// <summary>
        /// The set with this key, or null when there is none.
        /// </summary>
        public static Enum GetEnum(string guid)
        {
            Enum set;
            string resource;
            if (!enums.TryGetValue(guid, out set) && ResourcePaths.TryGetValue(guid, out resource))
            {
                set = Resources.Load<Enum>(resource);
                if (set == null)
                {
                    Debug.LogError("Enum set " + guid + " could not be loaded from " + resource + " in resources");
                }
                enums[guid] = set;
            }
            return set;
        }

        /// <summary>
        /// The item of the given type (or a subtype) with this name, from any registered set.
        /// </summary>
        public static EnumItem FindEnumItem(Type itemType, string name)
        {
            return FindEnumItem(itemType, item => item.Name == name);
        }

        /// <summary>
        /// Adds a set to the registry; the registry table's rows are added through here.
        /// </summary>
        internal static void Register(string guid, string resource)
        {
            ResourcePaths[guid] = resource;
        }

        internal static IList<T> GetItems<T>() where T : EnumItem
        {
            return AllEnums.OfType<Enum<T>>().SelectMany(set => set).ToList().AsReadOnly();
        }

        private static EnumItem FindEnumItem(Type itemType, Func<EnumItem, bool> match)
        {
            return AllEnums.SelectMany(set => set.Items).FirstOrDefault(item => itemType.IsInstanceOfType(item) && match(item));
        }

        private static IEnumerable<Enum> AllEnums
        {
            get { return ResourcePaths.Keys.Select(GetEnum).Where(set => set != null); }
        }

        private static Dictionary<string, string> ResourcePaths
        {
            get
            {
                if (resources == null)
                {
                    resources = new Dictionary<string, string>();
                    TextAsset table = Resources.Load<TextAsset>(REGISTRY_RESOURCE);
                    List<string[]> rows = CommaSeperatedValuesReader.Read(table.text);
                    for (int i = 1; i < rows.Count; i++)
                    {
                        Register(rows[i][0], rows[i][1]);
                    }
                }
                return resources;
            }
        }
    }
}

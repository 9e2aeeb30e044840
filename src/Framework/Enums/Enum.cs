using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Framework.Enums
{
    /// <summary>
    /// An enum set: an asset listing its items. EnumRegistry finds a set by its key.
    /// </summary>
    public abstract class Enum : ScriptableObject
    {
        [SerializeField]
        protected List<EnumItem> items = new List<EnumItem>();

        public int Count
        {
            get { return items.Count; }
        }

        internal IList<EnumItem> Items
        {
            get { return items; }
        }

        /// <summary>
        /// The item with this key, or null when the set has none.
        /// </summary>
        public EnumItem GetEnumItem(string enumItemGuid)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].EnumItemGuid == enumItemGuid)
                {
                    return items[i];
                }
            }
            return null;
        }

        protected virtual void OnValidate()
        {
        }
    }
}

using System;
using System.Collections.Generic;
using Pelsara.MTF.Items;
using UnityEngine;

namespace Pelsara.MTF.Player
{
    /// <summary>
    /// The items the player owns, by item key. An item gets its entry, with its initial owned
    /// count, the first time it is asked for.
    /// </summary>
    [Serializable]
    public class Inventory
    {
        [SerializeField] private Dictionary<string, ItemInInventory> items = new Dictionary<string, ItemInInventory>();

        public ItemInInventory GetItem(Item item)
        {
            ItemInInventory itemInInventory;
            if (!items.TryGetValue(item.EnumItemGuid, out itemInInventory))
            {
                itemInInventory = new ItemInInventory(item.InitialOwnedCount);
                items[item.EnumItemGuid] = itemInInventory;
            }
            return itemInInventory;
        }
    }
}

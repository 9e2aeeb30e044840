/*
 * Serialized table that maps store item assets to store product IDs. StoreItem.ProductID reads it
 * through the build environment.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.MTF.Store
{
    [Serializable]
    public class StoreProductsConfiguration
    {
        [SerializeField]
        private List<Entry> entries = new List<Entry>();

        public string GetProductID(StoreItem storeItem)
        {
            // A linear scan that returns the first match, so if one item has duplicate entries the
            // earlier one wins. It returns null when the item is not mapped.
            for (int i = 0; i < entries.Count; i++)
            {
                Entry entry = entries[i];

                if (entry.storeItem == storeItem)
                {
                    return entry.productID;
                }
            }

            return null;
        }


        [Serializable]
        private class Entry
        {
            [SerializeField]
            public StoreItem storeItem;
            [SerializeField]
            public string productID;
        }
    }
}

/*
 * Lays out the store rows across a fixed set of StoreLineGUI lines. On window init it hides the
 * templates, then populates from every active StoreItem. The base class calls SpawnItem to pick a
 * template per item type and SetItemParent to place each row in the first line with room. The
 * ad-for-coins row is placed after the items and its visibility refreshed. On each show the rows
 * animate in, and the ad row is passed to AnimateIn only when it is visible.
 */
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.Enums;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Store;
using Pelsara.MTF.UI.Generic;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.MTF.UI.Store
{
    public class StoreItemGUIs : ItemDictionaryGUI<StoreItem, StoreItemGUI>, IOnWindowShow
    {
        /// <summary>
        /// Holds only rows that were placed into a line; a row that found no free line is not
        /// added.
        /// </summary>
        private List<StoreItemGUI> storeItemGUIs = new List<StoreItemGUI>();
        [SerializeField] private StoreLineGUI[] availableLines;
        [SerializeField] private CurrencyStoreItemGUI currencyStoreItemGUITemplate;
        [SerializeField] private CoinDoublerStoreItemGUI coinDoublerStoreItemGUITemplate;
        [SerializeField] private WatchAdForFreeCoinsStoreItemGUI watchAdForFreeCoinsStoreItemGUI;

        public override void OnWindowInitialized(Window window)
        {
            base.OnWindowInitialized(window);

            // The templates are moved beside this object, with their local transform kept, and
            // deactivated, so only spawned copies appear in the lines.
            currencyStoreItemGUITemplate.transform.SetParent(transform.parent, false);
            coinDoublerStoreItemGUITemplate.transform.SetParent(transform.parent, false);
            itemTemplate.transform.SetParent(transform.parent, false);
            watchAdForFreeCoinsStoreItemGUI.transform.SetParent(transform.parent, false);

            currencyStoreItemGUITemplate.gameObject.SetActive(false);
            coinDoublerStoreItemGUITemplate.gameObject.SetActive(false);
            itemTemplate.gameObject.SetActive(false);
            watchAdForFreeCoinsStoreItemGUI.gameObject.SetActive(false);

            // Only items whose IsActive is true are shown, in the order of Enum<StoreItem>.Values.
            Populate(Enum<StoreItem>.Values.Where(v => v.IsActive).ToArray());
        }

        public override void Populate(IList<StoreItem> collection, bool activated = true)
        {
            base.Populate(collection, activated);

            // The ad row is placed after the base has placed every item, so it takes the first
            // leftover slot. For example, with two lines of 3 slots and 4 items, it becomes the
            // second row of the second line.
            SetItemParent(watchAdForFreeCoinsStoreItemGUI);
            watchAdForFreeCoinsStoreItemGUI.UpdateVisibility();
        }

        protected override void SetItemParent(StoreItemGUI item)
        {
            // When every line is full, the row is left where it is and an error is logged. Raising
            // maximumItems or adding lines avoids this.
            var storeLine = GetFreeStoreLine();

            if (storeLine == null)
            {
                Debug.LogError($"No more existents slots available for Store Item: {item}", this);
                return;
            }

            storeLine.AddItem(item);

            storeItemGUIs.Add(item);
        }

        public override void Clear()
        {
            base.Clear();

            storeItemGUIs.Clear();
        }

        /// <summary>
        /// Scans the lines in array order and returns the first with spare capacity, or null when
        /// all are full.
        /// </summary>
        private StoreLineGUI GetFreeStoreLine()
        {
            for (var i = 0; i < availableLines.Length; i++)
            {
                var storeLine = availableLines[i];

                if (!storeLine.HasFreeSpot)
                    continue;

                return storeLine;
            }

            return null;
        }

        protected override StoreItemGUI SpawnItem(StoreItem itemId)
        {
            // Currency is tested first, then coin doubler. Any other item falls through to the
            // base spawn.
            if (itemId is CurrencyStoreItem)
            {
                return SimplePool.Spawn(currencyStoreItemGUITemplate);
            }
            if (itemId is CoinDoublerStoreItem)
            {
                return SimplePool.Spawn(coinDoublerStoreItemGUITemplate);
            }

            return base.SpawnItem(itemId);
        }

        void IOnWindowShow.OnWindowShow()
        {
            watchAdForFreeCoinsStoreItemGUI.UpdateVisibility();

            // activeSelf reflects the UpdateVisibility call just above, so the ad row is passed to
            // AnimateIn only when an ad can be shown.
            if (watchAdForFreeCoinsStoreItemGUI.gameObject.activeSelf)
            {
                AnimateIn(watchAdForFreeCoinsStoreItemGUI);
            }
            else
            {
                AnimateIn();
            }
        }
    }
}

using System;
using System.Collections.Generic;
using Pelsara.MTF.General;
using Pelsara.MTF.Items.Town;
using UnityEngine;

namespace Pelsara.MTF.Player
{
    /// <summary>
    /// The town items placed in town, at most one per town location.
    /// </summary>
    [Serializable]
    public class TownItemPlacement
    {
        [SerializeField] private List<TownItem> placedItems = new List<TownItem>();

        public bool HasPlacedItem(TownItem townItem)
        {
            return placedItems.Contains(townItem);
        }

        /// <summary>
        /// Places the item, replacing the one at its location, saves, and tells who listens.
        /// </summary>
        public void SetTownItem(TownItem townItem)
        {
            TownItem previous = placedItems.Find(item => item.TownLocationID == townItem.TownLocationID);
            if (previous == townItem)
            {
                return;
            }

            placedItems.Remove(previous);
            placedItems.Add(townItem);
            Singleton<PlayerData>.Instance.Save();
            Events.Game.Player.OnTownItemChanged.Dispatch(previous, townItem);
        }
    }
}

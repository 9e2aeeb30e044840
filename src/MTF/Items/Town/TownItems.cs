using System.Collections.Generic;
using Pelsara.Framework.Enums;
using Pelsara.MTF.Gameplay.Locations;
using UnityEngine;

namespace Pelsara.MTF.Items.Town
{
    /// <summary>
    /// Asset that lists all TownItem entries.
    /// </summary>
    [CreateAssetMenu(menuName = "Database/TownItems", fileName = "TownItems")]
    public class TownItems : Enum<TownItem>
    {
        /// <summary>
        /// The shop's items for a location, in list order.
        /// </summary>
        public static IList<TownItem> FindTownItemsForLocation(TownItemLocationID locationID)
        {
            List<TownItem> townItems = new List<TownItem>();
            for (int i = 0; i < TownItem.Values.Count; i++)
            {
                TownItem townItem = TownItem.Values[i];
                if (townItem.TownLocationID == locationID && !townItem.ExcludeFromShop)
                {
                    townItems.Add(townItem);
                }
            }
            return townItems;
        }
    }
}

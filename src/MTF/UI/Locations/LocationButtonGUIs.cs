/*
 * Fills a list of location buttons from navigation window IDs and keeps the separate menu button
 * as the last child of the list.
 */
using System.Collections.Generic;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.Windows;
using UnityEngine;

namespace Pelsara.MTF.UI.Locations
{
    public class LocationButtonGUIs : ItemDictionaryGUI<NavigationWindowID, LocationButtonGUI>
    {
        [SerializeField]
        private LocationMenuButton locationMenuButton;        
        
        public override void Populate(IList<NavigationWindowID> collection, bool activated = true)
        {
            base.Populate(collection, activated);
            // This runs after the base call, so any button children it creates end up before the
            // menu button.
            locationMenuButton.transform.SetAsLastSibling();
        }
    }
}

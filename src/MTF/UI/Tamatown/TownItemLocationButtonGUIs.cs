/*
 * Builds one location button for each TownItemLocationID value once the window is initialized, and
 * plays the list's entry animation each time the window is shown.
 */
using Pelsara.Framework.Enums;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Gameplay.Locations;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.Tamatown
{
    public class TownItemLocationButtonGUIs : ItemDictionaryGUI<TownItemLocationID, TownItemLocationButtonGUI>, IOnWindowShow
    {
        public override void OnWindowInitialized(Window window)
        {
            base.OnWindowInitialized(window);
            Populate(Enum<TownItemLocationID>.Values, false);
        }

        void IOnWindowShow.OnWindowShow()
        {
            AnimateIn();
        }
    }
}

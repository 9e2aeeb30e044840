/*
 * Paged list of tamagotchi avatars. It is rebuilt from scratch each time the selection window
 * opens and emptied when the window hides.
 */
using System.Collections.Generic;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.UI.Generic.Pages;
using Pelsara.MTF.UI.RefreshableScrollRect;
using UnityEngine;

namespace Pelsara.MTF.UI.TamagotchiSelection
{
    public class TamagotchiGUIs :
        PagedItemDictionary<TamagotchiID, TamagotchiGUI>,
        IOnWindowHide
    {
        public void OpenWithSelection(IList<TamagotchiID> tamagotchis)
        {
            Clear();

            // Passes false as the activated argument of Populate, then returns to the first page.
            Populate(tamagotchis, false);

            pagedScrollRect.SetPageIndex(0);
        }

        void IOnWindowHide.OnWindowHide()
        {
            Clear();
        }
    }
}

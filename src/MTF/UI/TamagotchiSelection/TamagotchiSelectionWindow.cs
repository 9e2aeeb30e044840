/*
 * Runs a one-off choice among a caller's tamagotchis. SelectTamagotchiFromTamagotchis stores the
 * list and callback, sets the description and opens the window. OnWindowShow hands the stored list
 * to TamagotchiGUIs. A click on an avatar calls OnTamagotchiSelected, which invokes the callback,
 * clears it and navigates back. The list must be stored before the window shows, since
 * OnWindowShow reads it.
 */
using System;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.General;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.TamagotchiSelection
{
    public class TamagotchiSelectionWindow :
        SingletonWindow<TamagotchiSelectionWindow>,
        IOnWindowShow
    {
        [SerializeField] private TamagotchiGUIs tamagotchiGUIs;
        [SerializeField] private StyledText descriptionStyledText;

        private System.Collections.Generic.IList<TamagotchiID> tamagotchis;
        
        private Action<TamagotchiID> onSelectedTamagotchiCallback;

        public void SelectTamagotchiFromTamagotchis(System.Collections.Generic.IList<TamagotchiID> tamagotchis,
            Action<TamagotchiID> onSelectedTamagotchiCallback, LocalizationKey descriptionKey)
        {
            this.tamagotchis = tamagotchis;
            this.onSelectedTamagotchiCallback = onSelectedTamagotchiCallback;

            descriptionStyledText.Text = descriptionKey.Localized;

            TamagotchiSelectionWindow.Instance.Window.Open();
        }

        public void OnTamagotchiSelected(TamagotchiID tamagotchiId)
        {
            onSelectedTamagotchiCallback.Dispatch(tamagotchiId);
            // Cleared after dispatch so that one selection invokes the callback once. A later
            // selection reaches a callback only after a new SelectTamagotchiFromTamagotchis call.
            onSelectedTamagotchiCallback = null;

            Pelsara.Framework.Services.Services.WindowService.NavigateBack();
        }

        void IOnWindowShow.OnWindowShow()
        {
            tamagotchiGUIs.OpenWithSelection(tamagotchis);
        }
    }
}

/*
 * A singleton window holding the row of room buttons and an animated Tamatown button. It exposes
 * the row for lookups and lets callers reveal the Tamatown button or get its transform.
 */
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.MainButtons
{
    public class MainButtonsWindow : SingletonWindow<MainButtonsWindow>
    {
        [SerializeField]
        private RoomWindowButtonGUIs roomWindowButtonGUIs;
        
        [SerializeField]
        private AnimatedWidget tamatownButtonWidget;

        public RoomWindowButtonGUIs RoomWindowButtonGUIs
        {
            get { return roomWindowButtonGUIs; }
        }

        public Transform GetTamatownButtonTransform()
        {
            return tamatownButtonWidget.transform;
        }

        public void ShowTamatownButton()
        {
            tamatownButtonWidget.Show();
        }
    }
}

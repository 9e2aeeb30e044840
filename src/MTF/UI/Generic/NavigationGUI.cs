using Pelsara.Framework.UserInterface;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.MTF.UI.Generic
{
    /// <summary>
    /// Tells window listeners whether the window being opened was asked for by the player's
    /// navigation (a location or menu button) rather than by the game: the navigation buttons set
    /// IsProcessingNavigationEvent while they open their window. As a component it is such a
    /// button, opening its window when tapped.
    /// </summary>
    public class NavigationGUI : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField]
        private WindowID windowID;

        public static bool IsProcessingNavigationEvent { get; set; }

        /// <summary>
        /// Opens the window as the player's navigation.
        /// </summary>
        public static Window Open(WindowID windowID)
        {
            IsProcessingNavigationEvent = true;
            try
            {
                return windowID.Window.Open();
            }
            finally
            {
                IsProcessingNavigationEvent = false;
            }
        }

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            Open(windowID);
        }
    }
}

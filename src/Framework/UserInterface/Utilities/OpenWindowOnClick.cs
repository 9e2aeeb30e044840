/*
 * Opens the window that its serialized WindowID names whenever the event system reports a click on
 * this object, going through the window service.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.Framework.UserInterface.Utilities
{
    /// <summary>
    /// Opens its window when tapped.
    /// </summary>
    public class OpenWindowOnClick : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField]
        private WindowID windowID;

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            windowID.Window.Open();
        }
    }
}

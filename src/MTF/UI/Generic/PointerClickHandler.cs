using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.MTF.UI.Generic
{
    /// <summary>
    /// Reports taps on its object (a world object or a UI element); the event gets this handler as
    /// the sender.
    /// </summary>
    public class PointerClickHandler : MonoBehaviour, IPointerClickHandler
    {
        public event Action<object> OnClickEvent;

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            if (OnClickEvent != null)
            {
                OnClickEvent(this);
            }
        }
    }
}

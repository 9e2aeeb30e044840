using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.MTF.Activities.Bathing
{
    /// <summary>
    /// The soap in the bathroom; a tap grabs it to foam the pet.
    /// </summary>
    public class Soap : MonoBehaviour, IPointerClickHandler
    {
        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            BathingArea.Instance.GrabSoap();
        }
    }
}

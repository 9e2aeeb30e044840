using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.MTF.Activities.Bathing
{
    /// <summary>
    /// The shower in the bathroom; a tap turns it on to rinse the foamed pet.
    /// </summary>
    public class Shower : MonoBehaviour, IPointerClickHandler
    {
        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            BathingArea.Instance.TurnOnShower();
        }
    }
}

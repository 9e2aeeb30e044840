/*
 * Handler for a drag, given the pointer event data.
 */
using UnityEngine.EventSystems;

namespace Pelsara.MTF.UI.Touch
{
    public delegate void OnDragDelegate(PointerEventData data);
}

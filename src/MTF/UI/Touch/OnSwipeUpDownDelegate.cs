/*
 * Handler for a vertical swipe with pointer data and direction.
 */
using UnityEngine.EventSystems;
using Pelsara.MTF.UI.Touch;

namespace Pelsara.MTF.UI.Touch
{
  public delegate void OnSwipeUpDownDelegate(PointerEventData data, SwipeDirection direction);
}

using UnityEngine;

namespace Pelsara.MTF.UI.Generic.Pages
{
    /// <summary>
    /// A scroll view that shows one page at a time; the player may swipe between pages only while
    /// it is interactible.
    /// </summary>
    public class PagedScrollRect : MonoBehaviour
    {
        public int PageIndex { get; private set; }

        public bool IsInteractible { get; private set; } = true;

        public void SetPageIndex(int pageIndex)
        {
            PageIndex = pageIndex;
        }

        public void SetInteractible(bool interactible)
        {
            IsInteractible = interactible;
        }
    }
}

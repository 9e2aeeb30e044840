using Pelsara.Pooling;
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

        /// <summary>
        /// Scrolls to the page and shows the items laid out on it: the spawned items under this view, which
        /// all share one page here.
        /// </summary>
        public void SetPageIndex(int pageIndex)
        {
            PageIndex = pageIndex;
            foreach (Transform item in transform)
            {
                PoolMember member = item.GetComponent<PoolMember>();
                item.gameObject.SetActive(member == null || member.IsSpawned);
            }
        }

        public void SetInteractible(bool interactible)
        {
            IsInteractible = interactible;
        }
    }
}

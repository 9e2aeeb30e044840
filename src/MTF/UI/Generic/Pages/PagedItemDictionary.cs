using UnityEngine;

namespace Pelsara.MTF.UI.Generic.Pages
{
    /// <summary>
    /// An item list laid out in the pages of a paged scroll view.
    /// </summary>
    public class PagedItemDictionary<TItem, TGUI> : ItemDictionaryGUI<TItem, TGUI> where TGUI : MonoBehaviour, IItemGUI<TItem>
    {
        [SerializeField]
        protected PagedScrollRect pagedScrollRect;

        protected override void SetItemParent(TGUI item)
        {
            item.transform.SetParent(pagedScrollRect.transform, false);
            item.transform.SetAsLastSibling();
        }
    }
}

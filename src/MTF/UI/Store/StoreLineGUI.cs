/*
 * Holds up to maximumItems store rows and forces each added row to a fixed width.
 */
using UnityEngine;

namespace Pelsara.MTF.UI.Store
{
    public class StoreLineGUI : MonoBehaviour
    {
        [SerializeField] private int maximumItems;

        [SerializeField] private int childWidth = 320;

        /// <summary>
        /// Counts every child transform, so any child that is not a row also uses a slot. With
        /// maximumItems left at 0, no slot is ever free.
        /// </summary>
        public bool HasFreeSpot => transform.childCount < maximumItems;

        public void AddItem(StoreItemGUI targetItem)
        {
            targetItem.transform.SetParent(transform, false);

            // The width becomes childWidth, 320 by default, while the row keeps its own height.
            targetItem.RectTransform.sizeDelta = new Vector2(childWidth, targetItem.RectTransform.sizeDelta.y);
        }
    }
}

using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.Generic
{
    /// <summary>
    /// Shows an item through the one of its child state GUIs that matches the item's state.
    /// </summary>
    public class MultipleStateGUI<TItem, TState, TStateGUI> : MonoBehaviour, IItemGUI<TItem>
        where TItem : IStateful<TState>
        where TStateGUI : StateGUI<TState, TItem>
    {
        protected TItem targetItem;

        public virtual void Initialize(TItem item)
        {
            targetItem = item;
            foreach (TStateGUI stateGUI in GetComponentsInChildren<TStateGUI>(true))
            {
                bool active = EqualityComparer<TState>.Default.Equals(stateGUI.State, item.State);
                stateGUI.gameObject.SetActive(active);
                if (active)
                {
                    stateGUI.Initialize(item);
                }
            }
        }
    }
}

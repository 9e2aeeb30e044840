using UnityEngine;

namespace Pelsara.MTF.UI.Generic
{
    /// <summary>
    /// The view of an item in one of its states, shown by a MultipleStateGUI while the item is in
    /// that state.
    /// </summary>
    public abstract class StateGUI<TState, TItem> : MonoBehaviour
    {
        public abstract TState State { get; }

        public virtual void Initialize(TItem item)
        {
        }
    }
}

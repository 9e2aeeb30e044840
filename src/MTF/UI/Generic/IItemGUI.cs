/*
 * UI element that is initialized from one item id.
 */
using UnityEngine;

namespace Pelsara.MTF.UI.Generic
{
    public interface IItemGUI<TItemIDType>
    {
        void Initialize(TItemIDType targetItem);
    }
}

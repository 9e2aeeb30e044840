/*
 * Item UI that also reports whether it can be shown.
 */
using UnityEngine;

namespace Pelsara.MTF.UI.Generic
{    
    public interface IOptionalItemGUI<TItemIDType> : IItemGUI<TItemIDType>
    {
        bool CanShow { get; }
    }
}

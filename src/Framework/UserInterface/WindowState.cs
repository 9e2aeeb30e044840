/*
 * Public window states, a subset of the internal state enum.
 */
using UnityEngine;

namespace Pelsara.Framework.UserInterface
{
    public enum WindowState
    {
        /// <summary>
        /// Values are cast from WindowStateInternal, so Hidden is -2, Initial 0, Shown 2, and
        /// casting between the enums keeps them.
        /// </summary>
        Hidden = (int)WindowStateInternal.Hidden,
        Initial = (int)WindowStateInternal.Initial,
        Shown = (int)WindowStateInternal.Shown
    }
}

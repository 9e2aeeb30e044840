/*
 * Hook for a listener to subscribe to a window's events.
 */
using UnityEngine;

namespace Pelsara.Framework.UserInterface
{
    public interface IWindowEventListener
    {
        void RegisterEvents(Window dispatcher);
    }
}

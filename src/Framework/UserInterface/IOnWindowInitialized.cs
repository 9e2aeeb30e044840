using UnityEngine;

namespace Pelsara.Framework.UserInterface
{
    /// <summary>
    /// Callback run when a window is initialized, given that window.
    /// </summary>
    public interface IOnWindowInitialized
    {
        void OnWindowInitialized(Window window);
    }
}

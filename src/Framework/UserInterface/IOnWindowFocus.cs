using UnityEngine;

namespace Pelsara.Framework.UserInterface
{
    /// <summary>
    /// Callback run when a window gains focus.
    /// </summary>
    public interface IOnWindowFocus
    {
        void OnWindowFocus();
    }
}

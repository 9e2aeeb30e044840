using UnityEngine;

namespace Pelsara.Framework.UserInterface
{
    /// <summary>
    /// Callback run when the back button is pressed on a window.
    /// </summary>
    public interface IOnWindowBackPressed
    {
        void OnWindowBackPressed();
    }
}

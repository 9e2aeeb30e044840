using UnityEngine;

namespace Pelsara.Framework.UserInterface
{
    /// <summary>
    /// Callback run when a window loses focus.
    /// </summary>
    public interface IOnWindowUnfocus
    {
        void OnWindowUnfocus ();
    }
}

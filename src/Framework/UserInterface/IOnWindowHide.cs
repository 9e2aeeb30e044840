using UnityEngine;

namespace Pelsara.Framework.UserInterface
{
    /// <summary>
    /// Callback run when a window starts to hide.
    /// </summary>
    public interface IOnWindowHide
    {
        void OnWindowHide ();
    }
}

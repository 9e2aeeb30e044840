using UnityEngine;

namespace Pelsara.Framework.UserInterface
{
    /// <summary>
    /// Callback run once a window has become hidden.
    /// </summary>
    public interface IOnWindowHidden
    {
        void OnWindowHidden();
    }
}

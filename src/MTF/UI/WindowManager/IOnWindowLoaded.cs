/*
 * Callback run once a window has loaded.
 */
using UnityEngine;

namespace Pelsara.MTF.UI.WindowManager
{
    public interface IOnWindowLoaded
    {
        void OnWindowLoaded();
    }
}

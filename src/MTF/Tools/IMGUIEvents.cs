using System;
using UnityEngine;

namespace Pelsara.MTF.Tools
{
    /// <summary>
    /// Lets plain objects draw with immediate-mode GUI: this component, placed once in the scene,
    /// raises OnGUIEvent from its own OnGUI.
    /// </summary>
    public class IMGUIEvents : MonoBehaviour
    {
        public static event Action OnGUIEvent;

        private void OnGUI()
        {
            OnGUIEvent?.Invoke();
        }
    }
}

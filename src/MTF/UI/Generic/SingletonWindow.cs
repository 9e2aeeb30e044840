using Pelsara.Framework.UserInterface;
using Pelsara.MTF.General;
using UnityEngine;

namespace Pelsara.MTF.UI.Generic
{
    /// <summary>
    /// The script of a window there is one of, reached through Instance; Window is the window on
    /// its object.
    /// </summary>
    public abstract class SingletonWindow<T> : SingletonBehaviour<T>, IOnWindowInitialized where T : MonoBehaviour
    {
        private Window window;

        public Window Window
        {
            get
            {
                if (window == null)
                {
                    window = GetComponent<Window>();
                }
                return window;
            }
        }

        /// <summary>
        /// Called once, when the window manager has built the window.
        /// </summary>
        protected virtual void OnWindowInitialized()
        {
        }

        void IOnWindowInitialized.OnWindowInitialized(Window window)
        {
            OnWindowInitialized();
        }
    }
}

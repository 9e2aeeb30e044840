using System;
using UnityEngine;

namespace Pelsara.Framework.Core
{
    /// <summary>
    /// The application going to the background and coming back, and quitting, as static events.
    /// A hidden object, made on the first subscription, receives the engine's messages.
    /// </summary>
    public class ApplicationServices : MonoBehaviour
    {
        private static ApplicationServices instance;
        private static Action<bool> onApplicationPause;
        private static Action onApplicationQuit;

        /// <summary>
        /// True when the application goes to the background, false when it comes back.
        /// </summary>
        public static event Action<bool> OnApplicationPauseEvent
        {
            add
            {
                EnsureInstance();
                onApplicationPause += value;
            }
            remove { onApplicationPause -= value; }
        }

        public static event Action OnApplicationQuitEvent
        {
            add
            {
                EnsureInstance();
                onApplicationQuit += value;
            }
            remove { onApplicationQuit -= value; }
        }

        private static void EnsureInstance()
        {
            if (instance == null)
            {
                GameObject gameObject = new GameObject(typeof(ApplicationServices).Name);
                DontDestroyOnLoad(gameObject);
                instance = gameObject.AddComponent<ApplicationServices>();
            }
        }

        private void OnApplicationPause(bool paused)
        {
            onApplicationPause?.Invoke(paused);
        }

        private void OnApplicationQuit()
        {
            onApplicationQuit?.Invoke();
        }
    }
}

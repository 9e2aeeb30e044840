using System;
using System.Collections;
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using UnityEngine;

namespace Pelsara.Framework.UserInterface
{
    /// <summary>
    /// A screen, popup or overlay, opened and closed through the IWindowService. Every step of its
    /// life (initialized, show, shown, focus, unfocus, hide, hidden) is passed to the components in
    /// its hierarchy that implement the matching IOnWindow* interface. While it is hidden its
    /// object is inactive.
    /// </summary>
    public class Window : MonoBehaviour
    {
        [SerializeField]
        private WindowID id;
        [SerializeField]
        private HistoryMode historyMode;

        private WindowLayer layer;
        private WindowGroup group;
        private WindowStateInternal state = WindowStateInternal.Initial;
        private bool focussed;

        /// <summary>
        /// Counts show and hide steps, so the end of an animation that a later step replaced is
        /// ignored.
        /// </summary>
        private int step;

        private readonly List<Action> onShownCallbacks = new List<Action>();
        private readonly List<Action> onHiddenCallbacks = new List<Action>();

        [NonSerialized]
        private ServiceReference<IWindowService> windowService;

        internal WindowManager Manager { get; set; }

        public WindowID ID
        {
            get { return id; }
            set { id = value; }
        }

        public WindowLayer Layer
        {
            get { return layer; }
            set { layer = value; }
        }

        /// <summary>
        /// Ignore keeps the screen out of the history: back and Close(true) return past it.
        /// </summary>
        internal HistoryMode HistoryMode
        {
            get { return historyMode; }
        }

        public WindowGroup Group
        {
            get { return group; }
            set { group = value; }
        }

        /// <summary>
        /// Showing and Hiding keep their own numbers; a focussed window reads Shown.
        /// </summary>
        public WindowState State
        {
            get { return state >= WindowStateInternal.Shown ? WindowState.Shown : (WindowState)state; }
        }

        /// <summary>
        /// Showing, shown or focussed.
        /// </summary>
        internal bool IsOpen
        {
            get { return state >= WindowStateInternal.Showing; }
        }

        private bool IsHidden
        {
            get { return state <= WindowStateInternal.Initial; }
        }

        public Window Open()
        {
            return windowService.Reference.Open(this);
        }

        /// <summary>
        /// Callers pass true to go back to the previous window, so the flag is the service's
        /// openPrevious.
        /// </summary>
        public Window Close(bool immediate = false)
        {
            return windowService.Reference.Close(this, immediate);
        }

        public IEnumerator WaitForShow()
        {
            while (state < WindowStateInternal.Shown)
            {
                yield return null;
            }
        }

        public IEnumerator WaitForHidden()
        {
            while (!IsHidden)
            {
                yield return null;
            }
        }

        public void WaitForShow(Action callback)
        {
            WaitForShown(callback);
        }

        /// <summary>
        /// Runs the callback now when the window is shown, or else once it is.
        /// </summary>
        public void WaitForShown(Action callback)
        {
            if (state >= WindowStateInternal.Shown)
            {
                callback();
            }
            else
            {
                onShownCallbacks.Add(callback);
            }
        }

        /// <summary>
        /// Runs the callback now when the window is hidden or was never shown, or else once it is
        /// hidden.
        /// </summary>
        public void WaitForHidden(Action callback)
        {
            if (IsHidden)
            {
                callback();
            }
            else
            {
                onHiddenCallbacks.Add(callback);
            }
        }

        internal void Initialize()
        {
            Broadcast<IOnWindowInitialized>(c => c.OnWindowInitialized(this));
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Activates the object, tells the hierarchy, and plays the animation controllers that may
        /// play; once those that are waited for have finished, the window is shown.
        /// </summary>
        internal void Show()
        {
            if (IsOpen)
            {
                return;
            }

            int showStep = ++step;
            state = WindowStateInternal.Showing;
            gameObject.SetActive(true);
            // Listeners (the onboarding) hear of the window before its parts do, so a tutorial that it
            // starts here plays from the window's own show on.
            Manager.OnWindowShowing(this);
            Broadcast<IOnWindowShow>(c => c.OnWindowShow());

            // A handler may have closed the window again.
            if (showStep != step)
            {
                return;
            }

            Animate(true, () =>
            {
                if (showStep != step)
                {
                    return;
                }

                state = focussed ? WindowStateInternal.Focussed : WindowStateInternal.Shown;
                Broadcast<IOnWindowShown>(c => c.OnWindowShown());
                RunCallbacks(onShownCallbacks);
            });
        }

        internal void Hide()
        {
            if (!IsOpen)
            {
                return;
            }

            int hideStep = ++step;
            state = WindowStateInternal.Hiding;
            Broadcast<IOnWindowHide>(c => c.OnWindowHide());

            if (hideStep != step)
            {
                return;
            }

            Animate(false, () =>
            {
                if (hideStep != step)
                {
                    return;
                }

                // Deactivated first: a hidden handler may open the window again.
                gameObject.SetActive(false);
                state = WindowStateInternal.Hidden;
                Broadcast<IOnWindowHidden>(c => c.OnWindowHidden());
                RunCallbacks(onHiddenCallbacks);
                Manager.OnWindowHidden(this);
            });
        }

        internal void SetFocus(bool value)
        {
            if (focussed == value)
            {
                return;
            }

            focussed = value;
            if (value)
            {
                if (state == WindowStateInternal.Shown)
                {
                    state = WindowStateInternal.Focussed;
                }
                Broadcast<IOnWindowFocus>(c => c.OnWindowFocus());
            }
            else
            {
                if (state == WindowStateInternal.Focussed)
                {
                    state = WindowStateInternal.Shown;
                }
                Broadcast<IOnWindowUnfocus>(c => c.OnWindowUnfocus());
            }
        }

        /// <summary>
        /// Returns false when nothing in the window handles the back press itself.
        /// </summary>
        internal bool BackPressed()
        {
            IOnWindowBackPressed[] handlers = GetComponentsInChildren<IOnWindowBackPressed>(true);
            for (int i = 0; i < handlers.Length; i++)
            {
                handlers[i].OnWindowBackPressed();
            }
            return handlers.Length > 0;
        }

        /// <summary>
        /// Calls every component of type T in the hierarchy, inactive ones included. A component
        /// that throws is logged, as the engine does for its messages, and the others still run.
        /// </summary>
        internal void Broadcast<T>(Action<T> call)
        {
            T[] components = GetComponentsInChildren<T>(true);
            for (int i = 0; i < components.Length; i++)
            {
                try
                {
                    call(components[i]);
                }
                catch (Exception exception)
                {
                    Debug.LogException(exception, this);
                }
            }
        }

        /// <summary>
        /// Shows (those whose conditions allow it) or hides the active animation controllers of the
        /// hierarchy, and calls done once every one that is waited for has finished.
        /// </summary>
        private void Animate(bool show, Action done)
        {
            int pending = 1;
            Action finished = () =>
            {
                if (--pending == 0)
                {
                    done();
                }
            };

            IWindowAnimationController[] controllers = GetComponentsInChildren<IWindowAnimationController>();
            for (int i = 0; i < controllers.Length; i++)
            {
                IWindowAnimationController controller = controllers[i];
                if (show && !controller.CanTrigger())
                {
                    continue;
                }

                Action callback = () => { };
                if (controller.WaitForCompletion)
                {
                    pending++;
                    callback = finished;
                }

                if (show)
                {
                    controller.Show(callback);
                }
                else
                {
                    controller.Hide(false, callback);
                }
            }

            finished();
        }

        private static void RunCallbacks(List<Action> callbacks)
        {
            Action[] toRun = callbacks.ToArray();
            callbacks.Clear();
            for (int i = 0; i < toRun.Length; i++)
            {
                toRun[i]();
            }
        }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using UnityEngine;

namespace Pelsara.Framework.UserInterface
{
    /// <summary>
    /// The window service. In Awake it registers under IWindowService, builds a window for every
    /// WindowID, initializes each and hides it, and then reports itself ready.
    ///
    /// A window is built from the prefab at Resources "Windows/&lt;ID name&gt;" when there is one,
    /// otherwise as a new object named after the ID. It holds a Window and, when the game has one,
    /// the window's script: the MonoBehaviour named "&lt;ID name&gt;Window", or else
    /// "&lt;ID name&gt;". Windows are children of the manager.
    ///
    /// Opening a Default-layer window closes the other screens and popups and pushes it on the
    /// history, which Close(window, true) and NavigateBack walk back. Popups open over the screen,
    /// overlays beside everything; the focussed window is the top open window that is no overlay.
    /// </summary>
    public class WindowManager : MonoBehaviour, IWindowService
    {
        private const string WINDOW_RESOURCES_FOLDER = "Windows/";

        private static Dictionary<string, Type> windowScriptTypes;

        [SerializeField]
        private Camera uiCamera;

        private readonly Dictionary<WindowID, Window> windows = new Dictionary<WindowID, Window>();
        private readonly List<Window> openWindows = new List<Window>();
        private readonly List<Window> history = new List<Window>();
        private readonly List<Window> loadingWindows = new List<Window>();
        private Window focussedWindow;
        private Window previousFocussedWindow;
        private bool allowBackButton = true;

        public event Action<Window> OnShowWindowEvent;
        public event Action<Window> OnHideWindowEvent;
        public event Action<Window> OnBeforeWindowOpenEvent;
        public event Action<Window, Window> OnFocusWindowChangedEvent;

        public bool IsServiceReady { get; private set; }

        public Window FocussedWindow
        {
            get { return focussedWindow; }
        }

        public Window PreviousFocussedWindow
        {
            get { return previousFocussedWindow; }
        }

        public Camera UICamera
        {
            get { return uiCamera; }
        }

        /// <summary>
        /// A copy, so callers may close windows while going through it.
        /// </summary>
        public IList<Window> OpenWindows
        {
            get { return openWindows.ToArray(); }
        }

        protected virtual void Awake()
        {
            ServiceLocator.Instance.RegisterInstance<IWindowService>(this);

            foreach (WindowID windowId in GetWindowIDs())
            {
                GetWindow(windowId);
            }

            IsServiceReady = true;
            ServiceLocator.Instance.ReportInstanceReady<IWindowService>(this);
        }

        protected virtual void OnDestroy()
        {
            ServiceLocator.Instance.Remove<IWindowService>();
        }

        /// <summary>
        /// Every WindowID of the game's sets; an ID outside them gets its window when first asked
        /// for.
        /// </summary>
        protected virtual IEnumerable<WindowID> GetWindowIDs()
        {
            IEnumerable<WindowID>[] sets =
            {
                WindowID.Values, WindowID.RoomWindowIDs.Values, WindowID.MinigameWindowIDs.Values, WindowID.NavigationWindowIDs.Values
            };
            foreach (IEnumerable<WindowID> set in sets)
            {
                if (set == null)
                {
                    continue;
                }
                foreach (WindowID windowId in set)
                {
                    yield return windowId;
                }
            }
        }

        protected virtual WindowLayer GetLayer(WindowID windowId)
        {
            return windowId.DefaultWindowLayer ?? WindowLayer.Default;
        }

        /// <summary>
        /// Whether the window may be opened now; navigating back asks it for the window it would
        /// return to.
        /// </summary>
        protected virtual bool CanNavigateTo(Window window)
        {
            return true;
        }

        /// <summary>
        /// Runs between the open request and the show, for what the window needs first.
        /// </summary>
        protected virtual IEnumerator PrepareWindowEnumerator(Window window)
        {
            yield break;
        }

        /// <summary>
        /// The window of the ID, open or not; it is built when first asked for.
        /// </summary>
        public Window GetWindow(WindowID windowId)
        {
            if (windowId == null)
            {
                return null;
            }

            Window window;
            if (!windows.TryGetValue(windowId, out window))
            {
                window = BuildWindow(windowId);
            }
            return window;
        }

        public T GetWindow<T>(WindowID windowId) where T : Window
        {
            return GetWindow(windowId) as T;
        }

        public T GetWindow<T>() where T : Window
        {
            foreach (Window window in windows.Values)
            {
                if (window is T)
                {
                    return (T)window;
                }
            }
            return null;
        }

        public List<T> GetWindowsOfType<T>(WindowLayer windowLayer = null) where T : Window
        {
            var result = new List<T>();
            foreach (Window window in openWindows)
            {
                if (window is T && (windowLayer == null || window.Layer == windowLayer))
                {
                    result.Add((T)window);
                }
            }
            return result;
        }

        public Window Open(WindowID windowId, bool goBackInHistory = false)
        {
            return Open(GetWindow(windowId), goBackInHistory);
        }

        public Window Close(WindowID windowId, bool openPrevious = false)
        {
            return Close(GetWindow(windowId), openPrevious);
        }

        /// <summary>
        /// A refused navigation leaves everything as it is and still returns the window. With
        /// goBackInHistory the history is cut back to the window's last entry instead of growing.
        /// </summary>
        public Window Open(Window window, bool goBackInHistory = false)
        {
            if (window == null)
            {
                return null;
            }

            if (!CanNavigateTo(window))
            {
                Debug.Log("Navigation to window " + window.ID.Name + " refused");
                return window;
            }

            if (loadingWindows.Contains(window))
            {
                return window;
            }

            if (OnBeforeWindowOpenEvent != null)
            {
                OnBeforeWindowOpenEvent(window);
            }

            loadingWindows.Add(window);
            StartCoroutine(OpenEnumerator(window, goBackInHistory));
            return window;
        }

        /// <summary>
        /// With openPrevious, closing a screen opens the one before it in the history.
        /// </summary>
        public Window Close(Window window, bool openPrevious = false)
        {
            if (window == null)
            {
                return null;
            }

            // A window still loading is not opened after all.
            loadingWindows.Remove(window);

            if (!window.IsOpen)
            {
                // A screen closed under the screens opened over it (a ceremony under its photo's album page) leaves the
                // history with them: back does not return to a screen that has closed.
                int index = history.LastIndexOf(window);
                if (index >= 0)
                {
                    history.RemoveRange(index, history.Count - index);
                }
                return window;
            }

            // A screen closed while the next screen loads (an environment switch closes the old rooms)
            // stays in the history, as one that the next screen hides does: back returns to it.
            if (history.Count > 0 && history[history.Count - 1] == window
                && (openPrevious || !loadingWindows.Exists(other => other.Layer == WindowLayer.Default)))
            {
                history.RemoveAt(history.Count - 1);
            }

            // The focus moves on before the window hides, so a hidden handler that navigates back (an alert's answer)
            // goes back from the window beneath it.
            openWindows.Remove(window);
            UpdateFocus();
            HideWindow(window);

            if (openPrevious && window.Layer == WindowLayer.Default && history.Count > 0)
            {
                Open(history[history.Count - 1], true);
            }
            UpdateFocus();
            return window;
        }

        public void CloseGroup(WindowGroup group)
        {
            foreach (Window window in OpenWindows)
            {
                if (window.Group == group)
                {
                    Close(window);
                }
            }
        }

        public void SetAllowBackButton(bool value)
        {
            allowBackButton = value;
        }

        /// <summary>
        /// Closes the focussed popup, or the focussed screen to go back to the previous one; a
        /// screen with nothing before it stays, and so does one whose previous window may not be
        /// opened now.
        /// </summary>
        public Window NavigateBack()
        {
            Window window = focussedWindow;
            if (window == null)
            {
                return null;
            }

            if (window.Layer == WindowLayer.Default)
            {
                if (history.Count < 2 || history[history.Count - 1] != window || !CanNavigateTo(history[history.Count - 2]))
                {
                    return window;
                }
                Close(window, true);
            }
            else
            {
                Close(window);
            }
            return focussedWindow;
        }

        /// <summary>
        /// What the device's back button calls: the focussed window handles it when it has an
        /// IOnWindowBackPressed, else the service navigates back. Ignored while not allowed.
        /// </summary>
        public void BackButtonPressed()
        {
            if (allowBackButton)
            {
                Back();
            }
        }

        /// <summary>
        /// A back press whether or not the back button is allowed, as the on-screen back button
        /// gives.
        /// </summary>
        protected void Back()
        {
            if (focussedWindow != null && !focussedWindow.BackPressed())
            {
                NavigateBack();
            }
        }

        internal void OnWindowShowing(Window window)
        {
            if (OnShowWindowEvent != null)
            {
                OnShowWindowEvent(window);
            }
        }

        internal void OnWindowHidden(Window window)
        {
            if (OnHideWindowEvent != null)
            {
                OnHideWindowEvent(window);
            }
        }

        private IEnumerator OpenEnumerator(Window window, bool goBackInHistory)
        {
            IEnumerator prepare = PrepareWindowEnumerator(window);
            while (prepare.MoveNext())
            {
                yield return prepare.Current;
            }

            // Closed while loading.
            if (!loadingWindows.Remove(window))
            {
                yield break;
            }

            ShowWindow(window, goBackInHistory);
        }

        private void ShowWindow(Window window, bool goBackInHistory)
        {
            if (window.Layer == WindowLayer.Default)
            {
                foreach (Window other in openWindows.ToArray())
                {
                    if (other != window && other.Layer != WindowLayer.Overlay)
                    {
                        HideWindow(other);
                    }
                }

                int index = goBackInHistory ? history.LastIndexOf(window) : -1;
                if (index >= 0)
                {
                    history.RemoveRange(index, history.Count - index);
                }
                if (window.HistoryMode != HistoryMode.Ignore && (history.Count == 0 || history[history.Count - 1] != window))
                {
                    history.Add(window);
                }
            }

            // An open window is brought to the top.
            openWindows.Remove(window);
            openWindows.Add(window);
            window.Show();
            UpdateFocus();
        }

        /// <summary>
        /// Unfocusses and hides; the caller updates the focus (Close does so before the hide too).
        /// </summary>
        private void HideWindow(Window window)
        {
            openWindows.Remove(window);
            window.SetFocus(false);
            window.Hide();
        }

        private void UpdateFocus()
        {
            Window top = null;
            for (int i = openWindows.Count - 1; i >= 0 && top == null; i--)
            {
                if (openWindows[i].Layer != WindowLayer.Overlay && openWindows[i].IsOpen)
                {
                    top = openWindows[i];
                }
            }

            if (top == focussedWindow)
            {
                return;
            }

            Window previous = focussedWindow;
            focussedWindow = top;
            if (previous != null)
            {
                previousFocussedWindow = previous;
                previous.SetFocus(false);
            }
            if (top != null)
            {
                top.SetFocus(true);
            }

            if (OnFocusWindowChangedEvent != null)
            {
                OnFocusWindowChangedEvent(previous, top);
            }
        }

        private Window BuildWindow(WindowID windowId)
        {
            GameObject prefab = Resources.Load<GameObject>(WINDOW_RESOURCES_FOLDER + windowId.Name);
            GameObject windowObject = prefab != null
                ? Instantiate(prefab, transform)
                : new GameObject(windowId.Name, typeof(RectTransform));
            windowObject.name = windowId.Name;
            windowObject.transform.SetParent(transform, false);

            Window window = windowObject.GetComponent<Window>();
            if (window == null)
            {
                window = windowObject.AddComponent<Window>();
            }
            window.ID = windowId;
            window.Layer = GetLayer(windowId);
            window.Manager = this;
            windows[windowId] = window;

            Type scriptType = FindWindowScript(windowId.Name);
            if (scriptType != null && windowObject.GetComponent(scriptType) == null)
            {
                windowObject.AddComponent(scriptType);
            }

            window.Initialize();
            return window;
        }

        private static Type FindWindowScript(string windowName)
        {
            if (windowScriptTypes == null)
            {
                windowScriptTypes = new Dictionary<string, Type>();
                foreach (Type type in typeof(WindowManager).Assembly.GetTypes())
                {
                    if (typeof(MonoBehaviour).IsAssignableFrom(type) && !type.IsAbstract && !type.IsGenericType
                        && !windowScriptTypes.ContainsKey(type.Name))
                    {
                        windowScriptTypes.Add(type.Name, type);
                    }
                }
            }

            Type scriptType;
            if (windowScriptTypes.TryGetValue(windowName + "Window", out scriptType)
                || windowScriptTypes.TryGetValue(windowName, out scriptType))
            {
                return scriptType;
            }
            return null;
        }
    }
}

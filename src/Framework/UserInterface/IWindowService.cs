using System;
using System.Collections.Generic;
using UnityEngine;
using Pelsara.Framework.Core.ServiceLocator;

namespace Pelsara.Framework.UserInterface
{
    /// <summary>
    /// None is 0, the default scope; InChildren and InScene widen the search.
    /// </summary>
    public enum WindowSearchScope
    {
        None = 0,
        InChildren,
        InScene
    }

    /// <summary>
    /// Windows can be addressed by WindowID or by instance, and Open and Close each return a
    /// Window. GetWindow returns null when the window is not open, so check the result. OpenWindows
    /// lists every open window. GetWindowsOfType searches all layers unless a windowLayer is given.
    /// </summary>
    public interface IWindowService : IAsyncService
    {
        /// <summary>
        /// Open window by windowId
        /// </summary>
        Window Open(WindowID windowId, bool goBackInHistory = false);

        /// <summary>
        /// Close window by windowId
        /// </summary>
        Window Close(WindowID windowId, bool openPrevious = false);

        /// <summary>
        /// Open window by window instance
        /// </summary>
        Window Open(Window window, bool goBackInHistory = false);

        /// <summary>
        /// Close window by window instance
        /// </summary>
        Window Close(Window window, bool openPrevious = false);

        /// <summary>
        /// Close all windows belonging to the specified WindowGroup.
        /// </summary>
        void CloseGroup(WindowGroup group);

        /// <summary>
        /// Get window by windowId.
        /// Returns null if window is not open.
        /// </summary>
        Window GetWindow(WindowID windowId);

        /// <summary>
        /// Typed form of GetWindow(WindowID); the same null-when-not-open rule applies.
        /// </summary>
        T GetWindow<T>(WindowID windowId) where T : Window;

        /// <summary>
        /// Get window by window type.
        /// Returns null if window is not open.
        /// </summary>
        T GetWindow<T>() where T : Window;

        /// <summary>
        /// The current focused window which is the top most window
        /// </summary>
        Window FocussedWindow { get; }
        /// <summary>
        /// The previously focused window which is the last focused window
        /// </summary>
        Window PreviousFocussedWindow { get; }

        /// <summary>
        /// The main camera of unity which is used by the ui
        /// </summary>
        Camera UICamera { get; }

        /// <summary>
        /// Returns a list of windows that are opened.
        /// </summary>
        IList<Window> OpenWindows { get; }

        /// <summary>
        /// Gets list of windows of type.
        /// </summary>
        /// <param name="windowLayer">You can optionally give a windowLayer parameter where your search exclusively for one layer.</param>
        List<T> GetWindowsOfType<T>(WindowLayer windowLayer = null) where T : Window;

        /// <summary>
        /// Window has been opened
        /// </summary>
        event Action<Window> OnShowWindowEvent;

        /// <summary>
        /// Window has been closed
        /// </summary>
        event Action<Window> OnHideWindowEvent;

        /// <summary>
        /// Raised before a window opens, so listeners can act ahead of OnShowWindowEvent.
        /// </summary>
        event Action<Window> OnBeforeWindowOpenEvent;

        /// <summary>
        /// Passes both windows involved when focus moves from one window to another.
        /// </summary>
        event Action<Window, Window> OnFocusWindowChangedEvent;

        /// <summary>
        /// A manual way to override back button functionality.
        /// Because the EventSystemManager is filtering UI interactions, the Back button still triggers attached button events even if you set the filter options to not interactible.
        /// </summary>
        void SetAllowBackButton(bool value);

        /// <summary>
        /// Goes back through history; HistoryMode decides which windows history contains.
        /// </summary>
        Window NavigateBack();
    }
}

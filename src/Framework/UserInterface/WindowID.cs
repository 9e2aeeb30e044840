/*
 * Holds the per-window settings Unity serializes into each WindowID asset and finds the Window
 * they belong to. Window asks the window service once and caches any non-null result; the typed
 * and obsolete getters both read through it.
 */
using System;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Framework.UserInterface
{
    /// <summary>
    /// Represents a WindowID object that's part of a set of window IDs in a WindowIDs file.
    /// </summary>
	public partial class WindowID : EnumItem
	{
        [SerializeField]
        private bool canShowBannerInWindow = false;
        public bool CanShowBannerInWindow
        {
            get { return canShowBannerInWindow; }
        }

        [SerializeField]
        private string analyticsID = null;
        public string AnalyticsID
        {
            get { return analyticsID; }
        }

        [SerializeField]
        private Pelsara.MTF.Environments.EnvironmentScene environment = null;
        public Pelsara.MTF.Environments.EnvironmentScene Environment
        {
            get { return environment; }
        }

        [SerializeField]
        private bool autoCloseOnEnvironmentSwitch = false;
        public bool AutoCloseOnEnvironmentSwitch
        {
            get { return autoCloseOnEnvironmentSwitch; }
        }

        /// <summary>
        /// Not serialized, so it is never stored with the asset; Window reads its Reference on each
        /// lookup.
        /// </summary>
        [NonSerialized]
        private ServiceReference<IWindowService> windowService;
        [NonSerialized]
        private Window window;
        public Window Window
        {
            get
            {
                // A null answer is not cached, so the service is asked again on the next read.
                if (window == null)
                {
                    window = windowService.Reference.GetWindow(this);
                }
                return window;
            }
        }

        public virtual WindowLayer DefaultWindowLayer
        {
            get
            {
                return null;
            }
        }

        [Obsolete("Use property Window")]
        public Window GetWindow()
        {
            return Window;
        }

        /// <summary>
        /// The as cast yields null instead of throwing when the window is not a WindowType.
        /// </summary>
        public WindowType GetWindow<WindowType>() where WindowType : Window
        {
            return Window as WindowType;
        }
    }
}

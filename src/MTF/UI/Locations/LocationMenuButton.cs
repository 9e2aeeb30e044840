/*
 * Shows a button that toggles the locations menu and hides it while the Tamatown overlay window is
 * open. When its window initializes, it caches the button component and subscribes to clicks. Once
 * the window service is ready, it also listens for focus changes, and each change rechecks the set
 * of open windows. OnDestroy removes both subscriptions.
 */
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.Windows;
using UnityEngine;

namespace Pelsara.MTF.UI.Locations
{
    [DependsOn(typeof(IWindowService))]
    [RequireComponent(typeof(GenericButtonSubprefab))]
    public class LocationMenuButton : MonoBehaviour, IOnWindowInitialized
    {
        private GenericButtonSubprefab buttonSubprefab;
        
        [SerializeField]
        private LocationsMenuGUI locationsMenuGUI;
        
        void IOnWindowInitialized.OnWindowInitialized(Window window)
        {
            // The window-service subscription is deferred until that dependency exists, while the
            // click subscription below happens straight away.
            this.WaitForDependencies(OnDependenciesReady);
            
            buttonSubprefab = GetComponent<GenericButtonSubprefab>();
            buttonSubprefab.OnClickEvent += OnClick;
        }

        private void OnClick()
        {
            locationsMenuGUI.Toggle();
        }

        private void OnDependenciesReady()
        {
            Services.WindowService.OnFocusWindowChangedEvent += OnFocusWindowChanged;
        }

        private void OnFocusWindowChanged(Window from, Window to)
        {
            // The whole set of open windows is checked rather than just the 'to' window, so the
            // button stays hidden while the overlay is open even when another window has focus.
            if (Services.WindowService.OpenWindows.Contains(NavigationWindowID.TamatownOverlay.Window))
            {
                buttonSubprefab.gameObject.SetActive(false);
            }
            else
            {
                buttonSubprefab.gameObject.SetActive(true);
            }
        }

        private void OnDestroy()
        {
            if (buttonSubprefab != null)
            {
                buttonSubprefab.OnClickEvent -= OnClick;
            }

            // This goes through the reference so that teardown does not touch a window service
            // that no longer exists.
            var windowServiceReference = Services.References.WindowService;
            
            if (windowServiceReference.Exists)
            {
                windowServiceReference.Reference.OnFocusWindowChangedEvent -= OnFocusWindowChanged;
            }
        }
    }
}

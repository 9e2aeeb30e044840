/*
 * Uses the shared AlertWindow for the store: a waiting message while a purchase runs, closed
 * afterwards. Once the window has been shown, it checks connectivity and store availability. If
 * the device is offline or the store service is unavailable, it shows an error whose callback may
 * ask the store service to initialize purchasing.
 */
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Alert;
using UnityEngine;
using Pelsara.Localizations;

namespace Pelsara.MTF.UI.Store
{
    [RequireComponent(typeof(Window))]
    public class StoreWindow :
        MonoBehaviour,
        IOnWindowShown
    {
        private Window window;

        public void ShowPurchasingOverlay()
        {
            SingletonBehaviour<AlertWindow>.Instance.ShowWaitingMessage(string.Empty, LocalizationKeys.StorePurchasing.Localized);
        }

        public void HidePurchasingOverlay()
        {
            // Closes the alert window itself, so any alert open at that moment closes as well.
            SingletonBehaviour<AlertWindow>.Instance.Close();
        }

        void IOnWindowShown.OnWindowShown()
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                SingletonBehaviour<AlertWindow>.Instance.ShowError(LocalizationKeys.StoreNoConnectionError,
                () =>
                {
                    // Connectivity is checked again when the callback runs, so initialization is
                    // attempted only if the connection is back.
                    if (Application.internetReachability != NetworkReachability.NotReachable)
                    {
                        Pelsara.Framework.Services.Services.StoreService.InitializePurchasing();
                    }
                });
            }
            else if (!Pelsara.Framework.Services.Services.StoreService.IsAvailable)
            {
                string errorMessageKey = LocalizationKeys.StoreNotInitializedAndroid.Localized;

                // Here the retry runs without a check, since this branch is reached only while the
                // device is online.
                SingletonBehaviour<AlertWindow>.Instance.ShowError(errorMessageKey, () => Pelsara.Framework.Services.Services.StoreService.InitializePurchasing());
            }
        }
    }
}

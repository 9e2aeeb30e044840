/*
 * Binds the settings screen's toggles to stored player settings and its buttons to outside
 * actions. OnWindowInitialized attaches one handler per control, and OnDestroy detaches the same
 * handlers. Each time the window is shown, the stored values are copied into the toggles, and each
 * toggle handler writes a changed state back. The Facebook logout button is visible only while the
 * Facebook service reports a login, and it is re-checked when a logout notification arrives. The
 * restore purchases button appears only in the iOS player.
 */
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.Building;
using Pelsara.MTF.General;
using Pelsara.MTF.Player;
using Pelsara.MTF.Social.Facebook;
using Pelsara.MTF.UI.Alert;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.Settings
{
    public class SettingsWindow :
        SingletonWindow<SettingsWindow>,
        IOnWindowShow,
        IOnFacebookLogout
    {
        /// <summary>
        /// Each toggle mirrors one boolean in PlayerData.Settings. OnWindowShow copies the setting
        /// into the toggle, and the matching handler below writes the toggle's new state back.
        /// </summary>
        [SerializeField] private ToggleButtonSubPrefab notificationsToggle;
        [SerializeField] private ToggleButtonSubPrefab soundFXToggle;
        [SerializeField] private ToggleButtonSubPrefab musicToggle;
        [SerializeField] private ToggleButtonSubPrefab voiceToggle;
        [SerializeField] private ToggleButtonSubPrefab optOutOfAnalyticsToggle;
        [SerializeField] private ToggleButtonSubPrefab disableAdsToggle;
        [SerializeField] private GenericButtonSubprefab restorePurchasesButton;
        [SerializeField] private GenericButtonSubprefab creditsButtonSubprefab;
        [SerializeField] private GenericButtonSubprefab termsOfServiceButtonSubprefab;
        [SerializeField] private GenericButtonSubprefab privacyPolicyButtonSubprefab;
        [SerializeField] private GenericButtonSubprefab rateUsButtonSubprefab;
        [SerializeField] private GenericButtonSubprefab facebookLogoutButtonSubprefab;

        /// <summary>
        /// Hides the restore button on every platform except the iPhone player, then attaches the
        /// handlers. Each += here has a matching -= in OnDestroy. A new control needs both, or its
        /// handler stays attached after the window is destroyed.
        /// </summary>
        protected override void OnWindowInitialized()
        {
            base.OnWindowInitialized();

            restorePurchasesButton.gameObject.SetActive(Application.platform == RuntimePlatform.IPhonePlayer);

            notificationsToggle.OnCheckedChangedEvent += OnNotificationsToggleChanged;
            soundFXToggle.OnCheckedChangedEvent += OnSoundFXToggleChanged;
            musicToggle.OnCheckedChangedEvent += OnMusicToggleChanged;
            voiceToggle.OnCheckedChangedEvent += OnVoiceToggleChanged;
            optOutOfAnalyticsToggle.OnCheckedChangedEvent += OnOptOutOfAnalyticsToggleChanged;
            disableAdsToggle.OnCheckedChangedEvent += OnDisableAdsToggleChanged;

            restorePurchasesButton.OnClickEvent += OnClickOnRestorePurchasesButton;
            creditsButtonSubprefab.OnClickEvent += OnClickOnCreditsButton;
            termsOfServiceButtonSubprefab.OnClickEvent += OnClickTermsOfServiceButton;
            privacyPolicyButtonSubprefab.OnClickEvent += OnClickOnPrivacyButton;
            rateUsButtonSubprefab.OnClickEvent += OnClickRateUsButton;
            facebookLogoutButtonSubprefab.OnClickEvent += OnFacebookLogoutButton;
        }

        /// <summary>
        /// Does not hide the button itself. Its visibility changes when
        /// IOnFacebookLogout.OnFacebookLogout is invoked.
        /// </summary>
        private void OnFacebookLogoutButton()
        {
            Pelsara.Framework.Services.Services.FacebookService.Logout();
        }

        /// <summary>
        /// Detaches every handler attached in OnWindowInitialized.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            notificationsToggle.OnCheckedChangedEvent -= OnNotificationsToggleChanged;
            soundFXToggle.OnCheckedChangedEvent -= OnSoundFXToggleChanged;
            musicToggle.OnCheckedChangedEvent -= OnMusicToggleChanged;
            voiceToggle.OnCheckedChangedEvent -= OnVoiceToggleChanged;
            optOutOfAnalyticsToggle.OnCheckedChangedEvent -= OnOptOutOfAnalyticsToggleChanged;
            disableAdsToggle.OnCheckedChangedEvent -= OnDisableAdsToggleChanged;

            restorePurchasesButton.OnClickEvent -= OnClickOnRestorePurchasesButton;

            creditsButtonSubprefab.OnClickEvent -= OnClickOnCreditsButton;
            termsOfServiceButtonSubprefab.OnClickEvent -= OnClickTermsOfServiceButton;
            privacyPolicyButtonSubprefab.OnClickEvent -= OnClickOnPrivacyButton;
            rateUsButtonSubprefab.OnClickEvent -= OnClickRateUsButton;
            facebookLogoutButtonSubprefab.OnClickEvent -= OnFacebookLogoutButton;
        }

        /// <summary>
        /// Runs on every show, so settings changed while the window was closed are reflected. The
        /// logout button is visible only while IsLoggedIn returns true.
        /// </summary>
        void IOnWindowShow.OnWindowShow()
        {
            notificationsToggle.IsChecked = PlayerData.Settings.SendNotifications.Value;
            soundFXToggle.IsChecked = PlayerData.Settings.EnableSoundEffects.Value;
            musicToggle.IsChecked = PlayerData.Settings.EnableMusic.Value;
            voiceToggle.IsChecked = PlayerData.Settings.EnableVoices.Value;
            optOutOfAnalyticsToggle.IsChecked = PlayerData.Settings.DisableAnalytics.Value;
            disableAdsToggle.IsChecked = PlayerData.Settings.DisableInterestBasedAds.Value;

            facebookLogoutButtonSubprefab.gameObject.SetActive(Pelsara.Framework.Services.Services.FacebookService.IsLoggedIn());
        }

        /// <summary>
        /// Opens the URL from the build environment through Application.OpenURL. The privacy and
        /// terms buttons follow the same pattern.
        /// </summary>
        private void OnClickRateUsButton()
        {
            Application.OpenURL(BuildEnvironment.Instance.RateAppUrl);
        }

        private void OnClickOnPrivacyButton()
        {
            Application.OpenURL(BuildEnvironment.Instance.PrivacyPolicyUrl);
        }

        private void OnClickTermsOfServiceButton()
        {
            Application.OpenURL(BuildEnvironment.Instance.TermsOfServiceUrl);
        }

        /// <summary>
        /// Credits opens another window through its WindowID instead of a URL.
        /// </summary>
        private void OnClickOnCreditsButton()
        {
            WindowID.Credits.Window.Open();
        }

        /// <summary>
        /// OnPurchasesRestored is the completion callback and receives the number of purchases
        /// restored.
        /// </summary>
        private void OnClickOnRestorePurchasesButton()
        {
            Pelsara.Framework.Services.Services.StoreService.RestorePurchases(OnPurchasesRestored);
        }

        /// <summary>
        /// The count is formatted into the body text; for example, restoreCount 2 is passed as the
        /// argument of SettingsRestoredXPurchases. The null third argument goes straight to
        /// ShowMessage.
        /// </summary>
        private void OnPurchasesRestored(int restoreCount)
        {
            SingletonBehaviour<AlertWindow>.Instance.ShowMessage(
                LocalizationKeys.SettingsRestorePurchases.Localized,
                LocalizationKeys.SettingsRestoredXPurchases.FormatLocalized(restoreCount), null);
        }

        /// <summary>
        /// All six toggle handlers share one pattern. When the toggle already matches the stored
        /// value, Set is skipped, so re-applying the stored state, as OnWindowShow does, writes
        /// nothing again.
        /// </summary>
        private void OnDisableAdsToggleChanged(bool isOn)
        {
            if (PlayerData.Settings.DisableInterestBasedAds.Value == isOn) return;

            PlayerData.Settings.DisableInterestBasedAds.Set(isOn);
        }

        private void OnOptOutOfAnalyticsToggleChanged(bool isOn)
        {
            if (PlayerData.Settings.DisableAnalytics.Value == isOn) return;

            PlayerData.Settings.DisableAnalytics.Set(isOn);
        }

        private void OnVoiceToggleChanged(bool isOn)
        {
            if (PlayerData.Settings.EnableVoices.Value == isOn) return;

            PlayerData.Settings.EnableVoices.Set(isOn);
        }

        private void OnMusicToggleChanged(bool isOn)
        {
            if (PlayerData.Settings.EnableMusic.Value == isOn) return;

            PlayerData.Settings.EnableMusic.Set(isOn);
        }

        private void OnSoundFXToggleChanged(bool isOn)
        {
            if (PlayerData.Settings.EnableSoundEffects.Value == isOn) return;

            PlayerData.Settings.EnableSoundEffects.Set(isOn);
        }

        private void OnNotificationsToggleChanged(bool isOn)
        {
            if (PlayerData.Settings.SendNotifications.Value == isOn) return;

            PlayerData.Settings.SendNotifications.Set(isOn);
        }

        /// <summary>
        /// Re-evaluates visibility instead of simply hiding the button, so it follows whatever
        /// IsLoggedIn reports at that moment.
        /// </summary>
        void IOnFacebookLogout.OnFacebookLogout()
        {
            facebookLogoutButtonSubprefab.gameObject.SetActive(Pelsara.Framework.Services.Services.FacebookService.IsLoggedIn());
        }
    }
}

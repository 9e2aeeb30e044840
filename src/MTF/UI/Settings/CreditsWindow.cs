/*
 * Fills the credits window's title and co-production text with localized strings when the window
 * manager initializes the window.
 */
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.Settings
{
    /// <summary>
    /// The credits, opened from the settings; a back press closes it.
    /// </summary>
    [RequireComponent(typeof(Window))]
    public class CreditsWindow : MonoBehaviour, IOnWindowInitialized
    {
        [SerializeField] private StyledText titleText;
        [SerializeField] private StyledText coProductionText;

        /// <summary>
        /// The texts are set only here, so they keep the language that was active at that time.
        /// </summary>
        void IOnWindowInitialized.OnWindowInitialized(Window window)
        {
            titleText.Text = LocalizationKeys.SettingsCredits.Localized;
            coProductionText.Text = LocalizationKeys.CreditsCoProduction.Localized;
        }
    }
}

using System;
using System.Collections;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.UI.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.Rewards
{
    /// <summary>
    /// Shows what the player got, with an image, until the player taps continue or presses back. The
    /// closed callback runs on that, the total one once the window has gone.
    /// </summary>
    public class RewardWindow : SingletonWindow<RewardWindow>, IOnWindowHidden, IOnWindowBackPressed
    {
        [SerializeField]
        private RawImage image;
        [SerializeField]
        private StyledText titleText;
        [SerializeField]
        private StyledText descriptionText;
        [SerializeField]
        private GenericButtonSubprefab continueButton;

        private Action onClosed;
        private Action onClosedTotal;

        protected override void Awake()
        {
            base.Awake();
            continueButton.OnClickEvent += OnContinueClicked;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            continueButton.OnClickEvent -= OnContinueClicked;
        }

        public void Show(ILoadableTexture sprite, string title, string description, Action onClosedCallback, Action onClosedtotalCallback)
        {
            image.texture = sprite != null ? sprite.GetTextureInstantly() : null;
            titleText.Text = title;
            descriptionText.Text = description;
            onClosed = onClosedCallback;
            onClosedTotal = onClosedtotalCallback;
            Window.Open();
        }

        /// <summary>
        /// Shows the gain and adds it to the player's currency when the player continues; ends
        /// once the window has gone.
        /// </summary>
        public IEnumerator ShowAndAddCurrencyEnumerator(CurrencyID currencyID, int amount)
        {
            Show(currencyID.Icon, currencyID.GetLocalizedGainTextWithAmount(amount), LocalizationKeys.RewardsTapToContinue.Localized,
                () => currencyID.Add(amount), null);
            yield return Window.WaitForShow();
            yield return Window.WaitForHidden();
        }

        private void OnContinueClicked()
        {
            Action callback = onClosed;
            onClosed = null;
            Window.Close();
            if (callback != null)
            {
                callback();
            }
        }

        void IOnWindowBackPressed.OnWindowBackPressed()
        {
            OnContinueClicked();
        }

        void IOnWindowHidden.OnWindowHidden()
        {
            Action callback = onClosedTotal;
            onClosedTotal = null;
            if (callback != null)
            {
                callback();
            }
        }
    }
}

/*
 * Shows a popup that announces a completed daily challenge and grants its reward. Setup makes it
 * appear only when the current objective exists, is complete and has a current reward, and then
 * fills in the title, amount and currency icon. Showing fades in the overlay, stretches the popup
 * open, waits for a tap, obtains the reward and plays the closing animation. It ends inactive with
 * shouldBeDisplayed cleared.
 */
using System.Collections;
using DG.Tweening;
using Pelsara.Framework.Services;
using Pelsara.Localizations;
using Pelsara.MTF.General;
using Pelsara.MTF.Player;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.WaitForTap;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.MinigameScore
{
    public class DailyChallengeCompleteItemGUI : ScoreItemGUIBase
    {
        [SerializeField] private Image overlayImage = null;
        [SerializeField] private RectTransform popupRectTransform = null;
        [SerializeField] private StyledText challengeTitleText = null;
        [SerializeField] private StyledText rewardAmountText = null;
        [SerializeField] private Image currencyImage = null;

        /// <summary>
        /// Set only by Setup and cleared by HideInternal. MinigameScoreWindow calls Hide before
        /// Setup, so that order keeps a true value from being wiped.
        /// </summary>
        private bool shouldBeDisplayed = false;

        public override bool ShouldBeDisplayed
        {
            get
            {
                return this.shouldBeDisplayed;
            }
        }

        protected override void HideInternal()
        {
            this.overlayImage.SetAlpha(0);
            this.shouldBeDisplayed = false;
            this.gameObject.SetActive(false);
            // A Y scale of zero collapses the popup, so the show animation can grow it from
            // nothing.
            this.popupRectTransform.localScale = new Vector3(1, 0, 1);
        }

        protected override IEnumerator ShowEnumeratorInternal()
        {
            // The reward is read again when the popup shows, not kept from Setup.
            DailyReward currentReward = Services.DailyChallengeService.CurrentReward;

            this.overlayImage.DOFade(1, 0.3f);
            yield return this.popupRectTransform.DOScaleY(1, 0.5f).SetEase(Ease.OutElastic).WaitForCompletionEnumerator();
            // The reward is granted only after the player taps.
            yield return SingletonBehaviour<WaitForTapWindow>.Instance.ShowAndWaitForTap(LocalizationKeys.ScoreScreenTapToCollect.Localized);
            currentReward.Obtain();
            yield return this.HideEnumerator();
        }

        private IEnumerator HideEnumerator()
        {
            // The scale-down is not awaited. The overlay fade starts 0.15 seconds in and lasts 0.3
            // seconds, so it ends after the 0.25 second collapse, and only then does HideInternal
            // deactivate the object.
            this.popupRectTransform.DOScaleY(0, 0.25f).SetEase(Ease.InBack);
            yield return this.overlayImage.DOFade(0, 0.3f).SetDelay(0.15f).WaitForCompletionEnumerator();
            this.HideInternal();
        }

        public override void Setup()
        {
            DailyReward reward = Services.DailyChallengeService.CurrentReward;
            MTF.Objectives.MinigameObjective minigameObjective = Services.DailyChallengeService.CurrentObjective;

            // Unlike the challenge row and the coin panel, this does not compare the objective's
            // minigame with the window's minigame.
            if (minigameObjective == null || !minigameObjective.IsComplete || reward == null)
            {
                this.HideInternal();
                return;
            }
            this.shouldBeDisplayed = true;
            this.challengeTitleText.Text = minigameObjective.Description;
            this.rewardAmountText.Text = reward.RewardAmount.ToString();
            this.currencyImage.sprite = reward.CurrencyID.Icon.Texture;

            this.gameObject.SetActive(true);
        }
    }
}

/*
 * Shows progress toward the current daily challenge on the score screen. It appears only while
 * that challenge belongs to the minigame just played and is not yet complete. Showing grows the
 * challenge view vertically from zero height over half a second.
 */
using System.Collections;
using DG.Tweening;
using Pelsara.Framework.Services;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.DailyChallenges;
using UnityEngine;

namespace Pelsara.MTF.UI.MinigameScore
{
    public class DailyChallengeScoreItemGUI : ScoreItemGUIBase
    {
        [SerializeField] private DailyChallengeGUI dailyChallengeGUI = null;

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
            // Only the child challenge view collapses. This object's active state comes from
            // Setup.
            this.dailyChallengeGUI.transform.localScale = new Vector3(1f, 0f, 1f);
        }

        protected override IEnumerator ShowEnumeratorInternal()
        {
            yield return this.dailyChallengeGUI.transform.DOScaleY(1f, 0.5f).SetEase(Ease.OutCirc).WaitForCompletionEnumerator();
        }

        public override void Setup()
        {
            MTF.Objectives.MinigameObjective minigameObjective = Services.DailyChallengeService.CurrentObjective;

            // This test matches the one CoinCountScoreItemGUI uses to choose its layout, so that
            // panel leaves space exactly when this row is shown.
            if (minigameObjective == null || minigameObjective.MinigameID != SingletonBehaviour<MinigameScoreWindow>.Instance.MinigameID || minigameObjective.IsComplete)
            {
                this.shouldBeDisplayed = false;
                this.gameObject.SetActive(false);
                return;
            }

            this.gameObject.SetActive(true);
            this.shouldBeDisplayed = true;
            this.dailyChallengeGUI.Initialize(Services.DailyChallengeService.CurrentObjective);
        }
    }
}

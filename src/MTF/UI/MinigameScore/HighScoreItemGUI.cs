/*
 * Shows the run's score and the stored high score for the minigame as localized texts. Both fade
 * in over half a second, the high score starting a quarter second after the score.
 */
using System.Collections;
using DG.Tweening;
using Pelsara.Localizations;
using Pelsara.MTF.General;
using Pelsara.MTF.Player;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.MinigameScore
{
    public class HighScoreItemGUI : ScoreItemGUIBase
    {
        [SerializeField] private StyledText currentScoreStyledText = null;
        [SerializeField] private StyledText highscoreStyledText = null;

        protected override void HideInternal()
        {
            this.currentScoreStyledText.Alpha = 0f;
            this.highscoreStyledText.Alpha = 0f;
        }

        protected override IEnumerator ShowEnumeratorInternal()
        {
            this.currentScoreStyledText.DOFadeIn(0.5f);
            // Only the later fade is awaited. It ends at 0.75 seconds, after the score text's
            // fade, so both texts are visible when the item finishes.
            yield return this.highscoreStyledText.DOFadeIn(0.5f).SetDelay(0.25f).WaitForCompletionEnumerator();
        }

        public override void Setup()
        {
            // The texts are filled in Setup while their alpha is still zero from Hide, so nothing
            // shows until the fade.
            this.currentScoreStyledText.Text = LocalizationKeys.ScoreScreenScore.FormatLocalized(SingletonBehaviour<MinigameScoreWindow>.Instance.Score);
            this.highscoreStyledText.Text = LocalizationKeys.ScoreScreenHighscore.FormatLocalized(PlayerData.HighScores.GetHighScore(SingletonBehaviour<MinigameScoreWindow>.Instance.MinigameID));
        }
    }
}

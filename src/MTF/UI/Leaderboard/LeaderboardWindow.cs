/*
 * Fills the popup's title with the minigame's name and its text with the player's high score in a
 * localized template, then opens the window.
 */
using Pelsara.Localizations;
using Pelsara.MTF.Minigames;
using Pelsara.MTF.Player;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.Leaderboard
{
    /// <summary>
    /// Popup with the best score of a minigame.
    /// </summary>
    public class LeaderboardWindow : SingletonWindow<LeaderboardWindow>
    {
        [SerializeField] private StyledText titleText;
        [SerializeField] private StyledText highScoreText;

        /// <summary>
        /// Both texts are set before Open, so the popup never shows the previous minigame's values.
        /// </summary>
        public static void Show(MinigameID minigameID)
        {
            Instance.titleText.Text = minigameID.DisplayName;
            Instance.highScoreText.Text = LocalizationKeys.ScoreScreenHighscore.FormatLocalized(PlayerData.HighScores.GetHighScore(minigameID));
            Instance.Window.Open();
        }
    }
}

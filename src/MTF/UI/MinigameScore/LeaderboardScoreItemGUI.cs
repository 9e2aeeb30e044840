/*
 * Shows a single button that opens the leaderboard for the minigame just played. The button starts
 * at zero scale and pops in over 0.7 seconds with an overshoot ease.
 */
using System.Collections;
using DG.Tweening;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.Leaderboard;
using UnityEngine;

namespace Pelsara.MTF.UI.MinigameScore
{
    public class LeaderboardScoreItemGUI : ScoreItemGUIBase, Framework.UserInterface.IOnWindowInitialized
    {
        [SerializeField] private TextGenericButtonSubprefab leaderboardButton = null;

        void Framework.UserInterface.IOnWindowInitialized.OnWindowInitialized(Framework.UserInterface.Window window)
        {
            // This subscribes on the button itself, not on a spawned instance as the other option
            // buttons do.
            this.leaderboardButton.OnClickEvent += this.LeaderboardButtonOnClick;
        }

        void OnDestroy()
        {
            this.leaderboardButton.OnClickEvent -= this.LeaderboardButtonOnClick;
        }

        protected override void HideInternal()
        {
            this.leaderboardButton.transform.localScale = Vector3.zero;
        }

        protected override IEnumerator ShowEnumeratorInternal()
        {
            yield return this.leaderboardButton.transform.DOScale(1f, 0.7f).SetEase(Ease.OutBack).WaitForCompletionEnumerator();
        }

        public override void Setup()
        {
            // Runs on every Show call, so the button is switched on again each time the score
            // screen opens.
            this.leaderboardButton.gameObject.SetActive(true);
        }

        private void LeaderboardButtonOnClick()
        {
            // The minigame is read at click time, so it always matches the latest Show call.
            LeaderboardWindow.Show(SingletonBehaviour<MinigameScoreWindow>.Instance.MinigameID);
        }
    }
}

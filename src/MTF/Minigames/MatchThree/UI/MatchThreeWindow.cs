/*
 * Runs the match-three window's round flow on top of the shared minigame window. It mirrors the
 * manager's moves and round score into text and a slider, and around each round it shows a start
 * panel and an end panel that wait for a tap. The manager's round-finished event starts a
 * coroutine that counts leftover moves into a bonus, waits for a tap and refreshes the totals. It
 * then replays the start panel, animating the level and target from the cached old values to the
 * manager's new ones. The cached fields hold what was last displayed, so they lag the manager
 * until they are refreshed.
 */
using DG.Tweening;
using Pelsara.Framework.Routines;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.General;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.UI;
using Pelsara.MTF.UI.DailyChallenges;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.Minigames;
using Pelsara.Pooling;
using System.Collections;
using UnityEngine;

namespace Pelsara.MTF.Minigames.MatchThree.UI
{
	public class MatchThreeWindow : MinigameWindow<MatchThreeManager>
	{
		#region Unity Inspector
		[SerializeField]
		private StyledText movesLeftValueText;
		[SerializeField]
		private StyledText targetScoreValueText;
		[SerializeField]
		private StyledText currentGameLevelText;

		[SerializeField]
		private PositionSlider positionSlider;

		[SerializeField]
		private ScorePopup scorePopupPrefab;

		[SerializeField]
		private MatchThreeTapCollider tapCollider;
		#endregion

		/// <summary>
		/// Moves left as of the last finished move; the end-of-round countdown starts from it.
		/// </summary>
		private int currentMove = 0;
		/// <summary>
		/// Total score cached at the last UpdateScore, used as the base the end-of-round bonus is
		/// added onto for display.
		/// </summary>
		private int currentGameScore;
		private int currentRoundScore;
		/// <summary>
		/// Level and target shown on the start panel; they keep the previous round's values until
		/// RoundStartEnumerator with update true swaps in the manager's.
		/// </summary>
		private int currentLevel;
		private int currentTargetScore;

		#region Unity Inspector
		[SerializeField]
		private RectTransform startWindowPanel;
		[SerializeField]
		private StyledText startWindowTargetScoreText;
		[SerializeField]
		private StyledText startWindowGameLevelText;

		[SerializeField]
		private RectTransform endWindowPanel;
		[SerializeField]
		private StyledText endWindowBonusScoreText;
		[SerializeField]
		private StyledText endWindowMovesLeftText;
		#endregion

		protected override void OnWindowShow()
		{
			base.OnWindowShow();

			DisableEndWindow();
			DisableStartWindow();

			currentTargetScore = Manager.CurrentTargetScore;
			currentLevel = 1;

			// Each handler is called once right after subscribing, so the texts are filled before
			// the first event arrives.
			Manager.OnMoveFinishedEvent += UpdateMoves;
			UpdateMoves();
			Manager.OnRoundScoreChangedEvent += UpdateRoundScore;
			UpdateRoundScore();
			Manager.OnRoundFinishedEvent += OnRoundFinished;
			Manager.OnScorePopupEvent += ShowScorePopup;

			// Enabled so the first tap dismisses the initial start panel; DisableStartWindow turns
			// it off again.
			tapCollider.gameObject.SetActive(true);

			Routine.Start(RoundStartEnumerator(update: false), this);
		}

		private void UpdateMoves()
		{
			currentMove = Manager.MovesLeft;

			movesLeftValueText.Text = Manager.MovesLeft.ToString();

			BounceText(movesLeftValueText.transform);
		}

		protected override void UpdateScore()
		{
			base.UpdateScore();

			currentGameScore = Manager.Score;
		}

		private void UpdateRoundScore()
		{
			currentRoundScore = Manager.RoundScore;
			// Progress is clamped to 1, e.g. 150 against a target of 100 gives 1, and 40 against
			// 100 gives 0.4.
			float progress = Mathf.Min((float)currentRoundScore / (float)Manager.CurrentTargetScore, 1f);

			positionSlider.DOValue(progress, 0.5f).SetEase(Ease.OutBack);
			targetScoreValueText.Text = currentRoundScore + "/" + Manager.CurrentTargetScore;
		}

		private void OnRoundFinished()
		{
			// Re-enabled so taps register while the end panel and the next start panel are up.
			tapCollider.gameObject.SetActive(true);
			Routine.Start(RoundFinishedEnumerator());
		}

		private IEnumerator RoundFinishedEnumerator()
		{
			endWindowBonusScoreText.Text = LocalizationKeys.MatchThreeBonusScoreAmount.FormatLocalized(0);
			// Starts from the moves text currently displayed, then snaps to currentMove after the
			// first delay.
			endWindowMovesLeftText.Text = LocalizationKeys.MatchThreeMovesLeftAmount.FormatLocalized(movesLeftValueText.Text);
			endWindowPanel.gameObject.SetActive(true);

			yield return new WaitForSeconds(0.4f);
			movesLeftValueText.Text = currentMove.ToString();
			endWindowMovesLeftText.Text = LocalizationKeys.MatchThreeMovesLeftAmount.FormatLocalized(movesLeftValueText.Text);

			// Counts i down to 0 every 0.2s, and the bonus is the moves used up so far times
			// ScorePerMoveLeft; with currentMove 3 and 10 per move, the shown score rises by 0,
			// 10, 20, 30 over four steps.
			for (int i = currentMove; i >= 0; i--)
			{
				yield return new WaitForSeconds(0.2f);
				movesLeftValueText.Text = i.ToString();
				endWindowMovesLeftText.Text = LocalizationKeys.MatchThreeMovesLeftAmount.FormatLocalized(movesLeftValueText.Text);

				int addedScore = (currentMove - i) * MinigameSettingsSheet.MatchThree.ScorePerMoveLeft;
				endWindowBonusScoreText.Text = LocalizationKeys.MatchThreeBonusScoreAmount.FormatLocalized(addedScore);

				minigameScore.UpdateScore(currentGameScore + addedScore);
			}

			// Ends on the manager's own total, so the display matches it whatever the count-up
			// reached.
			minigameScore.UpdateScore(Manager.Score);

			yield return tapCollider.WaitForTap();

			// Refreshed only after the tap, which also re-caches currentGameScore for the next
			// round's count-up.
			UpdateScore();
			UpdateCoins();
			UpdateRoundScore();

			DisableEndWindow();

			// Runs inline, so the next start panel follows inside the same coroutine.
			yield return RoundStartEnumerator(update: true);
		}

		private void DisableStartWindow()
		{
			startWindowPanel.gameObject.SetActive(false);
			tapCollider.gameObject.SetActive(false);
		}

		private void DisableEndWindow()
		{
			endWindowPanel.gameObject.SetActive(false);
		}

		/// <summary>
		/// With update false the panel just waits for a tap. With update true it first shows the
		/// cached previous level and target, then after 0.4s pauses swaps in and bounces the
		/// manager's new level, then its new target, before waiting for a tap.
		/// </summary>
		private IEnumerator RoundStartEnumerator(bool update)
		{
			startWindowTargetScoreText.Text = LocalizationKeys.MatchThreeTargetScoreAmount.FormatLocalized(currentTargetScore);
			currentGameLevelText.Text = LocalizationKeys.MatchThreeLevel.FormatLocalized(currentLevel);
			startWindowGameLevelText.Text = LocalizationKeys.MatchThreeLevel.FormatLocalized(currentLevel);
			movesLeftValueText.Text = Manager.MovesLeft.ToString();
			BounceText(movesLeftValueText.transform);

			startWindowPanel.gameObject.SetActive(true);

			if (!update)
			{
				yield return tapCollider.WaitForTap();

				DisableStartWindow();

				yield break;
			}

			yield return new WaitForSeconds(0.4f);

			currentLevel = Manager.CurrentGameLevel;

			currentGameLevelText.Text = LocalizationKeys.MatchThreeLevel.FormatLocalized(currentLevel);
			startWindowGameLevelText.Text = LocalizationKeys.MatchThreeLevel.FormatLocalized(currentLevel);
			BounceText(currentGameLevelText.transform);
			BounceText(startWindowGameLevelText.transform);

			yield return new WaitForSeconds(0.4f);

			currentTargetScore = Manager.CurrentTargetScore;

			startWindowTargetScoreText.Text = LocalizationKeys.MatchThreeTargetScoreAmount.FormatLocalized(currentTargetScore);
			BounceText(startWindowTargetScoreText.transform);

			yield return tapCollider.WaitForTap();

			DisableStartWindow();
		}

		public void ShowScorePopup(int score, Vector3 position)
		{
			// Popups come from the pool parented to this window and are placed from the world
			// position using the game camera and canvasRect.
			var popup = SimplePool.Spawn(scorePopupPrefab, transform);
			popup.Initialize(position, Manager.GameCamera, canvasRect, score);
		}

		protected override void OnWindowHide()
		{
			base.OnWindowHide();

			// Removes the handlers added in OnWindowShow; MinigameWindow has already removed the
			// shared ones before calling this.
			Manager.OnMoveFinishedEvent -= UpdateMoves;
			Manager.OnRoundScoreChangedEvent -= UpdateRoundScore;
			Manager.OnRoundFinishedEvent -= OnRoundFinished;
			Manager.OnScorePopupEvent -= ShowScorePopup;
		}
	}
}

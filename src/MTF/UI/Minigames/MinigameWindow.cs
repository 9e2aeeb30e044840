/*
 * Base for minigame windows bound to a singleton MinigameManager of type T. On show it subscribes
 * to the manager's coin, score and game lifecycle events and to the score panel's pause event,
 * refreshes coins and score, then calls the subclass hook. On hide it removes the same handlers,
 * unloads the environment and calls the hide hook. Finishing a game closes the window and opens
 * the score summary, and back asks the score panel's quit question.
 */
using DG.Tweening;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Minigames;
using Pelsara.MTF.UI.MinigameScore;
using UnityEngine;

namespace Pelsara.MTF.UI.Minigames
{
	[RequireComponent(typeof(Window))]
	public abstract class MinigameWindow<T> : MonoBehaviour, IOnWindowInitialized, IOnWindowShow, IOnWindowHide, IOnWindowBackPressed where T : MinigameManager<T>
	{
		#region Unity Inspector
		[SerializeField]
		protected MinigameScoreSubPrefab minigameScore;
		#endregion

		protected Window window;
		protected ServiceReference<IWindowService> windowService;
		protected RectTransform canvasRect;

		/// <summary>
		/// Resolved from the manager singleton on each access.
		/// </summary>
		protected T Manager => MTF.General.SingletonBehaviour<T>.Instance;

		protected virtual void OnWindowInitialized(Window window) { }
		protected virtual void OnWindowShow() { }
		protected virtual void OnWindowHide() { }

		void IOnWindowShow.OnWindowShow()
		{
			// Refreshed right after subscribing, so the counters are correct before the first
			// event.
			Manager.OnCoinsChangedEvent += UpdateCoins;
			UpdateCoins();
			Manager.OnScoreChangedEvent += UpdateScore;
			UpdateScore();
			Manager.OnGameStartedEvent += OnGameStarted;
			Manager.OnGameEndedAndWaitingToContinueEvent += OnGameEndedAndWaitingToContinue;
			Manager.OnGameFinishedEvent += OnGameFinished;
			minigameScore.Instance.OnGamePausedEvent += OnGamePaused;

			OnWindowShow();
		}

		protected virtual void OnGameStarted()
		{
		}

		protected virtual void OnGameEndedAndWaitingToContinue()
		{
		}

		protected virtual void OnGameFinished()
		{
			window.Close(immediate: false);
			MinigameScoreWindow.Instance.Show(Manager.Coins, Manager.Score, Manager.MinigameID);
		}

		/// <summary>
		/// The score panel's pause and resume are passed straight to the manager.
		/// </summary>
		private void OnGamePaused(bool isPaused)
		{
			Manager.Pause(isPaused);
		}

		protected virtual void UpdateCoins()
		{
			minigameScore.UpdateCoins(Manager.Coins);
		}

		protected virtual void UpdateScore()
		{
			minigameScore.UpdateScore(Manager.Score);
		}

		/// <summary>
		/// Stretches the height to 1.5 in 0.1s, then springs back to 1 over 0.2s.
		/// </summary>
		protected void BounceText(Transform text)
		{
			var bounceSequence = DOTween.Sequence();
			bounceSequence.Append(text.DOScaleY(1.5f, 0.1f).SetEase(Ease.Linear));
			bounceSequence.Append(text.DOScaleY(1f, 0.2f).SetEase(Ease.OutElastic));
			bounceSequence.Play();
		}

		void IOnWindowHide.OnWindowHide()
		{
			Manager.OnCoinsChangedEvent -= UpdateCoins;
			Manager.OnScoreChangedEvent -= UpdateScore;
			Manager.OnGameStartedEvent -= OnGameStarted;
			Manager.OnGameEndedAndWaitingToContinueEvent -= OnGameEndedAndWaitingToContinue;
			Manager.OnGameFinishedEvent -= OnGameFinished;
			minigameScore.Instance.OnGamePausedEvent -= OnGamePaused;

			Services.EnvironmentService.UnloadEnvironment();

			OnWindowHide();
		}

		void IOnWindowInitialized.OnWindowInitialized(Window window)
		{
			this.window = window;
			// The window's own RectTransform, used by subclasses as the canvas space for
			// converting positions.
			canvasRect = GetComponent<RectTransform>();
			OnWindowInitialized(window);
		}

		void IOnWindowBackPressed.OnWindowBackPressed()
		{
			minigameScore.Instance.OnClickCloseButton();
		}
	}
}

/*
 * Displays a minigame's coin and score counters and its quit button. Increases count up over 0.6
 * seconds with a bounce, while decreases snap at once. The quit button pauses the game through
 * OnGamePausedEvent and asks for confirmation; it resumes on either answer and navigates back on
 * confirm. MinigameScoreSubPrefab forwards the update calls to the wrapped instance.
 */
using DG.Tweening;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Alert;
using Pelsara.MTF.UI.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.Minigames
{
	public class MinigameScore : MonoBehaviour, IOnWindowInitialized
	{
		#region Unity Inspector
		[SerializeField]
		private StyledText coinText;
		[SerializeField]
		private StyledText scoreText;
		[SerializeField]
		private Image coinIconImage;
		[SerializeField]
		private GenericButtonSubprefab closeButtonSubprefab;
		#endregion

		/// <summary>
		/// Values currently shown; the tweens write into them, so a new target starts from wherever
		/// a running count-up has reached.
		/// </summary>
		private int coinCount;
		private int scoreCount;

		private Events.Event<bool> onGamePausedEvent = new Events.Event<bool>(null);
		public event Action<bool> OnGamePausedEvent
		{
			add
			{
				onGamePausedEvent += value;
			}
			remove
			{
				onGamePausedEvent -= value;
			}
		}

		public void UpdateCoins(int newValue)
		{
			// A lower value, e.g. a reset to 0, is written straight away without animation.
			if (newValue < coinCount)
			{
				coinText.Text = newValue.ToString();
				coinCount = newValue;
			}
			else
			{
				DOTween.Kill(coinText);
				DOTween.Kill(coinCount);

				// Interpolates coinCount toward newValue and rewrites the text on every update,
				// e.g. going from 10 to 40 shows the intermediate counts over 0.6s.
				DOTween.To(() =>
				{
					return coinCount;
				},
				(x) =>
				{
					coinCount = x;
				},
				newValue, 0.6f)
				.OnUpdate(() =>
				{
					coinText.Text = coinCount.ToString();
				});

				// Stretches the text and the icon, then bounces both back to normal size.
				coinText.transform.localScale = new Vector3(1f, 1.2f, 1f);
				coinText.transform.DOScaleY(1f, 0.6f).SetEase(Ease.OutBounce);

				coinIconImage.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
				coinIconImage.transform.DOScale(1f, 0.6f).SetEase(Ease.OutBounce);
			}
		}

		public void UpdateScore(int newValue)
		{
			if (newValue < scoreCount)
			{
				scoreText.Text = newValue.ToString();
				scoreCount = newValue;
			}
			else
			{
				DOTween.Kill(scoreText);
				DOTween.Kill(scoreCount);

				DOTween.To(() =>
				{
					return scoreCount;
				},
				(x) =>
				{
					scoreCount = x;
				},
				newValue, 0.6f)
				.OnUpdate(() =>
				{
					scoreText.Text = scoreCount.ToString();
				});

				scoreText.transform.localScale = new Vector3(1f, 1.2f, 1f);
				scoreText.transform.DOScaleY(1f, 0.6f).SetEase(Ease.OutBounce);
			}
		}

		void IOnWindowInitialized.OnWindowInitialized(Window window)
		{
			closeButtonSubprefab.OnClickEvent += OnClickCloseButton;
		}

		private void OnDestroy()
		{
			closeButtonSubprefab.OnClickEvent -= OnClickCloseButton;
		}

		public void OnClickCloseButton()
		{
			// Does nothing while a tutorial is active.
			if (Services.OnboardingService.ActiveTutorial != null) return;

			onGamePausedEvent.Dispatch(true);

			AlertWindow.Instance.ShowQuestion(LocalizationKeys.MinigameQuitPopupTitle.Localized, LocalizationKeys.MinigameQuitPopupMessage.Localized,
				() =>
				{
					// Resumes before navigating back, whose hide unsubscribes the manager from this event.
					onGamePausedEvent.Dispatch(false);
					Services.WindowService.NavigateBack();
				},
				() =>
				{
					onGamePausedEvent.Dispatch(false);
				});
		}
	}

	/// <summary>
	/// Lets windows call UpdateCoins and UpdateScore without reaching into Instance.
	/// </summary>
	public class MinigameScoreSubPrefab : Framework.SubPrefab.SubPrefab<MinigameScore>
	{
		public void UpdateCoins(int newValue)
		{
			Instance.UpdateCoins(newValue);
		}

		public void UpdateScore(int newValue)
		{
			Instance.UpdateScore(newValue);
		}
	}
}

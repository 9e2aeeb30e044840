/*
 * Runs the sleeping tutorial as a coroutine. It sets the stats, repeats the turn-off-the-light
 * prompt until the room is still dark three seconds after the switch, and asks once about
 * notifications. It then points at the sleep button until sleepiness reaches 0.9, sets the minimum
 * level progress, and fades into the level-up window. Analytics events mark each step, and
 * navigation is limited to the alert and level-up windows.
 */
namespace Pelsara.MTF.UI.Onboarding
{
	using System.Collections;
	using Analytics;
	using Framework.UserInterface;
	using Gameplay.DayNightSwitching;
	using Gameplay.Statistics;
	using General;
	using Localizations;
	using Player;
	using UI.Activities.Sleeping;
	using UI.Alert;
	using UI.Generic;
	using UnityEngine;

	public class SleepingTutorial : TutorialBehaviour
	{
		[SerializeField]
		private RecoverSleepinessButton recoverSleepinessButton;

		/// <summary>
		/// Set only after the notification alert has been hidden, so later runs on this instance
		/// skip the question.
		/// </summary>
		private bool askedNotificationQuestion;

		protected override Pelsara.MTF.Onboarding.TutorialID TutorialID
		{
			get { return Pelsara.MTF.Onboarding.TutorialID.Sleeping; }
		}

		protected override IEnumerator PlayEnumerator()
		{
			// Starting sleepiness at 0 gives the wait further down the whole range to cover before
			// it reaches 0.9.
			StatType.Sleepiness.SetValue(0.0f);
			StatType.Dirty.SetValue(1.0f);
			StatType.Happiness.SetValue(1.0f);
			StatType.Urgency.SetValue(1.0f);
			StatType.Hunger.SetValue(1.0f);

			yield return new WaitForSeconds(1.0f);

			while (true)
			{
				SleepingRoomEvent.Send();
				SingletonBehaviour<SpeechBubbleOverlay>.Instance.Show(LocalizationKeys.OnboardingSleepingTurnOffLight);

				while (SingletonBehaviour<DayNightSwitcher>.Instance.IsDay)
				{
					yield return null;
				}

				SleepingTurnOffLightEvent.Send();

				SingletonBehaviour<SpeechBubbleOverlay>.Instance.Hide();

				// If the light is turned back on during this three-second pause, the check below
				// fails and the loop shows the prompt again and waits for night once more.
				yield return new WaitForSeconds(3.0f);

				if (!SingletonBehaviour<DayNightSwitcher>.Instance.IsDay)
					break;
			}

			// Question about notifications
			yield return AskNotificationQuestionEnumerator();

			// Sleeping
			recoverSleepinessButton.Show();

			SleepingDisplayAlarmClockEvent.Send();

			yield return new WaitForSeconds(0.2f);

			// Activity
			SingletonBehaviour<HandOverlay>.Instance
				.PointAt(recoverSleepinessButton, HandAnimation.Click, 0, 20, LocalizationKeys.OnboardingSleepingSpeedUpTime.Localized);

			// Polled once per frame, so the hand hint stays until sleepiness reaches 0.9.
			while (StatType.Sleepiness.Value < 0.9f)
			{
				yield return null;
			}

			SleepingSpeedSleepEvent.Send();

			Singleton<PlayerData>.Instance.SetMinLevelXPProgress(1f);

			SingletonBehaviour<HandOverlay>.Instance.Hide();

			yield return new WaitForSeconds(4f);

			SingletonBehaviour<FullScreenFade>.Instance
				.FadeInOut(1.5f, 0.5f, () =>
				{
					// Completion and the level-up window both wait for the fade callback rather
					// than running when the four-second wait ends.
					TutorialID.SetComplete();
					WindowID.LevelUp.Window.Open();
				}, true);
		}

		private IEnumerator AskNotificationQuestionEnumerator()
		{
			if (askedNotificationQuestion)
				yield break;

			SleepingDisplayNotifEvent.Send();

			// Both answers send the same click event and differ only in the notification setting
			// they store.
			SingletonBehaviour<AlertWindow>.Instance.ShowQuestion(string.Empty, LocalizationKeys.OnboardingSleepingNotificationsRequest.Localized,
				() =>
				{
					SleepingClickNotifEvent.Send();
					PlayerData.Settings.SendNotifications.Set(true);
				},
				() =>
				{
					SleepingClickNotifEvent.Send();
					PlayerData.Settings.SendNotifications.Set(false);
				}
			);

			// Waiting for the alert window to be hidden holds the tutorial here until the question
			// is dismissed, and only then is the flag set.
			yield return WindowID.Alert.Window.WaitForHidden();

			askedNotificationQuestion = true;
		}

		protected override bool CanPerformNavigation(WindowID windowID)
		{
			return windowID == WindowID.Alert ||
				windowID == WindowID.LevelUp;
		}
	}
}

/*
 * The base class for tutorials tied to a window. When the window shows and the tutorial is
 * incomplete, it starts at once if the tutorial is active; otherwise it polls each frame until the
 * tutorial becomes active or this object is deactivated. Starting blocks the back button, installs
 * this as the navigation filter, subscribes to completion and runs the subclass's PlayEnumerator.
 * Completion or hiding the window undoes those steps and hides the speech bubble, hand and dialog
 * overlays.
 */
using System.Collections;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.General;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.UI.WindowManager;
using UnityEngine;

namespace Pelsara.MTF.UI.Onboarding
{
	public abstract class TutorialBehaviour : MonoBehaviour, IOnWindowShow, IOnWindowHide, INavigationFilter
	{
		private bool isStarted;
		private Framework.Routines.Routine playRoutine;

		protected abstract TutorialID TutorialID { get; }
		protected abstract IEnumerator PlayEnumerator();

		void IOnWindowShow.OnWindowShow()
		{
			if (TutorialID.IsComplete)
			{
				return;
			}

			if (TutorialID.IsActive)
			{
				StartTutorial();
			}
			else
			{
				Framework.Routines.Routine.Start(WaitForTutorialEnumerator());
			}
		}

		private IEnumerator WaitForTutorialEnumerator()
		{
			// The loop also ends when the object is deactivated, and the tutorial then starts only
			// if it became active.
			while (!TutorialID.IsActive && gameObject.activeSelf)
			{
				yield return null;
			}

			if (TutorialID.IsActive)
			{
				StartTutorial();
			}
		}

		private void StartTutorial()
		{
			Services.WindowService.SetAllowBackButton(false);
			isStarted = true;
			TutorialID.OnCompleteEvent += StopTutorial;
			((TamagotchiWindowManager)Services.WindowService).SetNavigationFilter(this);
			playRoutine = Framework.Routines.Routine.Start(PlayEnumerator());
		}

		private void StopTutorial()
		{
			// The teardown runs once per start, even when completion and a window hide both
			// arrive.
			if (!isStarted)
			{
				return;
			}

			// The back button is handed back only when no other tutorial is active.
			if (Services.OnboardingService.ActiveTutorial == null)
			{
				Services.WindowService.SetAllowBackButton(true);
			}
			TutorialID.OnCompleteEvent -= StopTutorial;
			((TamagotchiWindowManager)Services.WindowService).SetNavigationFilter(null);
			playRoutine.Stop();
			HideTutorialOverlays();
			isStarted = false;
		}

		protected virtual void OnWindowHide()
		{
		}

		void IOnWindowHide.OnWindowHide()
		{
			// A window that hides before its tutorial started skips the teardown and the subclass
			// hook. The hook runs first: when it completes the tutorial, the teardown finds no
			// tutorial active and gives the back button back.
			if (!isStarted)
			{
				return;
			}

			OnWindowHide();
			StopTutorial();
		}

		private static void HideTutorialOverlays()
		{
			SingletonBehaviour<SpeechBubbleOverlay>.Instance.Hide();
			SingletonBehaviour<HandOverlay>.Instance.Hide();
			SingletonBehaviour<SpeechDialogOverlay>.Instance.Hide();
		}

		/// <summary>
		/// By default a running tutorial allows every navigation.
		/// </summary>
		protected virtual bool CanPerformNavigation(WindowID windowID)
		{
			return true;
		}

		bool INavigationFilter.CanPerformNavigation(WindowID windowID)
		{
			return CanPerformNavigation(windowID);
		}
	}
}

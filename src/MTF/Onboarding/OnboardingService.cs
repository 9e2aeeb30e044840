/*
 * Service that starts tutorials as windows open and tracks the single active one. Once its
 * dependencies are ready, it hooks the window service's show event. For each shown window, if no
 * tutorial is active, it walks TutorialID.Values in order and starts the first eligible tutorial.
 * ReportComplete clears the active tutorial and rechecks the focused window so the next tutorial
 * can follow. GetWindowToOpen picks where an unfinished auto-start tutorial should begin,
 * honouring sequential order.
 */
using Pelsara.Framework.Enums;
using Pelsara.Framework.Services;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.General;
using static Pelsara.MTF.GameStateMachines.GameState;
using Pelsara.MTF.UI.Onboarding;
using Pelsara.MTF.UI.WindowManager;
using UnityEngine;

namespace Pelsara.MTF.Onboarding
{
	[ServiceInterface, DependsOn(typeof(IWindowService)), TweakableClass("Tutorials")]
	public class OnboardingService : AutoRegisterService<OnboardingService>
	{
		private TutorialID currentlyActiveTutorial;

		public TutorialID ActiveTutorial
		{
			get { return currentlyActiveTutorial; }
		}

		[TweakAction(DoAfterAction = DoAfterAction.Close)]
		private void SkipTutorials()
		{
			for(int i = 0; i < TutorialID.Values.Count; i++)
			{
				TutorialID tutorial = TutorialID.Values[i];
				tutorial.SetComplete();
			}

			((TamagotchiWindowManager)Services.WindowService).SetNavigationFilter(null);
			HandOverlay.Instance.Hide();
			SpeechDialogOverlay.Instance.Hide();
			SpeechBubbleOverlay.Instance.Hide();

			WindowID.RoomWindowIDs.MainRoom.Window.Open();
		}

		protected override void Awake()
		{
			base.Awake();
			// Initialize runs only once the declared dependencies, including the window service it
			// subscribes to, are available.
			this.WaitForDependencies<OnboardingService>(Initialize);
		}

		private void Initialize()
		{
			Services.WindowService.OnShowWindowEvent += OnWindowShow;

			if(TweakPanel.BuildHasTweakPanel)
			{
				for(int i = 0; i < TutorialID.Values.Count; i++)
				{
					TutorialID tutorial = TutorialID.Values[i];
					TweakPanel.RegisterTweakableObject(tutorial);
				}
			}
		}

		private void OnWindowShow(Window window)
		{
			if(currentlyActiveTutorial != null)
			{
				return;
			}

			CheckForTutorialStart(window);
		}

		private void CheckForTutorialStart(Window window)
		{
			for(int i = 0; i < TutorialID.Values.Count; i++)
			{
				TutorialID tutorial = TutorialID.Values[i];
				// A tutorial qualifies when it is disabled or is bound to the shown window, and
				// then only if CheckIfCanStart agrees; the first qualifying one in list order
				// wins.
				if(tutorial.IsDisabled || tutorial.WindowID == window.ID)
				{
					if (!tutorial.CheckIfCanStart())
					{
						continue;
					}

					Tutorial.Activate(this);
					currentlyActiveTutorial = tutorial;
					tutorial.OnStart();
					return;
				}
			}
		}

		/// <summary>
		/// Starts a tutorial outside the window check (TutorialID.StartManually).
		/// </summary>
		public void StartTutorial(TutorialID tutorial)
		{
			Tutorial.Activate(this);
			currentlyActiveTutorial = tutorial;
			tutorial.OnStart();
		}

		public bool IsOnboarding
		{
			get
			{
				for(int i = 0; i < TutorialID.Values.Count; i++)
				{
					TutorialID tutorial = TutorialID.Values[i];
					if(!tutorial.IsComplete)
					{
						return true;
					}
				}

				return false;
			}
		}

		public WindowID GetWindowToOpen()
		{
			bool evaluateSequence = true;

			for(int i = 0; i < TutorialID.Values.Count; i++)
			{
				TutorialID tutorial = TutorialID.Values[i];
				bool isComplete = tutorial.IsComplete;
				if(tutorial.AutoStart && !isComplete)
				{
					if(!tutorial.IsSequential || evaluateSequence)
					{
						if(tutorial.WindowID == null)
						{
							Debug.LogError("No window ID assigned for tutorial " + tutorial, tutorial);
							return null;
						}

						return tutorial.WindowID;
					}
				}

				// evaluateSequence stays true only while every earlier tutorial is complete.
				// Example: A is complete, and B is incomplete but not auto-start, so the flag
				// turns false after B. A sequential C after that is skipped, while a
				// non-sequential D can still be returned.
				evaluateSequence = evaluateSequence ? isComplete : false;
			}

			return null;
		}

		public void ReportComplete(TutorialID tutorialID)
		{
			Tutorial.Deactivate(this);
			currentlyActiveTutorial = null;

			// With no focused window there is nothing to check, so the next tutorial waits for the
			// next window to be shown.
			Window focussedWindow = Services.WindowService.FocussedWindow;
			if(focussedWindow == null)
			{
				return;
			}

			CheckForTutorialStart(focussedWindow);
		}
	}
}

/*
 * Decides which window should interrupt play and opens it: an onboarding window first, then egg
 * opening or evolution when the active Tamagotchi can evolve, then level-up. Nothing happens until
 * StartRouting sets the static started flag and the dependencies have set initialized. Update
 * polls GetWindowToOpen each frame and acts only when the answer changes and that window isn't
 * shown, while enqueuedSequence blocks polling until the open path clears it. Opening first
 * switches to day instantly; with no focused window the window opens at once, otherwise the open
 * is queued on the game state machine.
 */
namespace Pelsara.MTF.Gameplay.Evolution
{
	using DayNightSwitching;
	using DG.Tweening;
	using Framework.Audio.Library;
	using Framework.Routines;
	using Framework.Services;
	using Framework.UserInterface;
	using GameStateMachines;
	using General;
	using Player;
	using System.Collections;
	using UI.Generic;

	[DependsOn(typeof(IWindowService))]
	[DependsOn(typeof(Initialization.Initializer))]
	[DependsOn(typeof(DayNightSwitcher))]
	[ServiceInterface]
	public class InterruptingWindowScheduler : AutoRegisterService<InterruptingWindowScheduler>
	{
		bool initialized;

		bool enqueuedSequence;

		static bool isStarted;

		protected override void Awake()
		{
			base.Awake();

			this.WaitForDependencies( () => initialized = true);
		}

		WindowID lastWindowToOpen;

		void Update()
		{
			if (!isStarted)
				return;

			if (!initialized)
				return;

			if (enqueuedSequence)
				return;

			var windowToOpen = GetWindowToOpen();

			// A window is acted on only when the answer changes, so the same window on later
			// frames does nothing until a different answer, null included, comes in between.
			if (lastWindowToOpen == windowToOpen)
				return;

			lastWindowToOpen = windowToOpen;

			if (windowToOpen != null && windowToOpen.Window.State != WindowState.Shown)
				EnqueueWindowOpenSequence(windowToOpen);
		}

		void EnqueueWindowOpenSequence( WindowID windowToOpen )
		{
			if (!DayNightSwitcher.Instance.IsDay)
				DayNightSwitcher.Instance.SetToDayInstantly();

			enqueuedSequence = true;
			
			if (Services.WindowService.FocussedWindow == null )
			{
				windowToOpen.Window.Open();
				// The flag is cleared only once the window reports shown, so Update can't queue it
				// again in the meantime.
				windowToOpen.Window.WaitForShown(() => enqueuedSequence = false);
				return;
			}

			// when onboarding, go to the window right away
			Singleton<GameStateMachine>.Instance.EnqueueSequence(() =>
			{
				bool isOnboardingWindow = windowToOpen == Services.OnboardingService.GetWindowToOpen();
				enqueuedSequence = false;

				if (!isOnboardingWindow )
					// fade into white and open window from behind
					Routine.Start(OpenWindowWithFadeToWhiteEnumerator(windowToOpen.Window));
				else
					// open the window (and have it in front) instantly
					windowToOpen.Window.Open();
			}, windowToOpen);
		}

		IEnumerator OpenWindowWithFadeToWhiteEnumerator(Window windowToOpen)
		{
			// Fades to white over 1.5 seconds, opens the window while the screen is covered, then
			// fades out over 0.5 seconds without waiting for it.
			enqueuedSequence = false;

			// fade into white
			yield return FullScreenFade.Instance.FadeIn(1.5f).WaitForCompletionEnumerator();

			// open the window (still white here!)
			windowToOpen.Open();

			// fade to the new state
			FullScreenFade.Instance.FadeOut(0.5f);
		}

		public static WindowID GetWindowToOpen()
		{
			// Loading and tutorial states give null; that null also updates lastWindowToOpen, so
			// the same window counts as new afterwards.
			if (GameState.LoadingWindow.IsInState || GameState.LoadingEnvironment.IsInState || GameState.Tutorial.IsInState)
				return null;

			// if there is an onboarding step, go to that window now
			WindowID windowToOpen = Services.OnboardingService.GetWindowToOpen();

			if (windowToOpen != null)
				return windowToOpen;

			var evolutionData = Singleton<ActiveTamagotchi>.Instance.Evolution;
			if (evolutionData.CanEvolve())
			{	
				// the egg uses a dedicated window to open
				if (Singleton<ActiveTamagotchi>.Instance.TamagotchiID.EvolutionPhaseID.IsEgg)
					return WindowID.EggOpening;

				return WindowID.Evolution;
			}

			if (Singleton<PlayerData>.Instance.IsReadyToLevel)
				return WindowID.LevelUp;

			return null;
		}

		/// <summary>
		/// With no interrupting window, the main room opens by day and the bedroom by night, going
		/// by PlayerData.IsDay.
		/// </summary>
		public static void StartRouting()
		{
			isStarted = true;
			var windowToOpen = GetWindowToOpen();

			if (windowToOpen == null)
			{
				if (Singleton<PlayerData>.Instance.IsDay)
					WindowID.RoomWindowIDs.MainRoom.Window.Open();
				else
					WindowID.RoomWindowIDs.BedRoom.Window.Open();
			}
			else
			{
				// make sure daytime is set
				if (!DayNightSwitcher.Instance.IsDay)
					DayNightSwitcher.Instance.SetToDayInstantly();

				windowToOpen.Window.Open();
			}
		}
	}
}

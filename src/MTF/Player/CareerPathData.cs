/*
 * Career-path service for adult tamagotchis. It holds the current path, the requirement objectives
 * generated for it and two reward flags. Initialize assigns an unlocked path to an adult that has
 * none, subscribes to game events and registers the object with the tweak panel and the service
 * locator. Progress is followed through each incomplete requirement's progress event. Completing
 * every requirement records the career in PlayerData the first time and dispatches completion
 * events. Every evolution, new tamagotchi, sending to town and switch to a different path calls
 * Reset. Evolving into an adult also queues the careers window.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Pelsara.Framework.Enums;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.Routines;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.CareerPaths;
using Pelsara.MTF.General;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Evolution;
using Pelsara.MTF.GameStateMachines;
using Pelsara.MTF.Objectives;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.Snapshots;
using Pelsara.MTF.UI.Generic;
using UnityEngine;
using Pelsara.MTF.Gameplay.Locations;

namespace Pelsara.MTF.Player
{
	[DependsOn(typeof(SnapshotSystem))]
	[DependsOn(typeof(LocatorService))]
	
	[TweakableClass("Objectives")]
	public class CareerPathData : ICareerPathService
	{
		[SerializeField] private CareerPath currentCareerPath;
		
		[SerializeField] private bool hasReceivedCoinsReward;
		[SerializeField] private bool hasReceivedDiamondsReward;
		
		[SerializeField] private List<Objective> requirements = new List<Objective>();

		CareerPath ICareerPathService.CurrentCareerPath
		{
			get { return currentCareerPath; }
		}

		List<Objective> ICareerPathService.Requirements
		{
			get { return requirements; }
		}

		public float Progress
		{
			get
			{
				// An empty list counts as full progress. Otherwise the result is a plain average,
				// so progress values of 1, 0.5 and 0 give 0.5.
				if (requirements.Count == 0)
					return 1f;

				float totalProgress = 0f;
				for (int i = 0; i < requirements.Count; i++)
				{
					totalProgress += requirements[i].Progress;
				}

				return totalProgress / requirements.Count;
			}
		}

		public bool IsComplete
		{
			get
			{
				// This is also true when there are no requirements.
				for (int i = 0; i < requirements.Count; i++)
				{
					if (requirements[i].IsComplete == false)
						return false;
				}

				return true;
			}
		}
		
		
		public void Initialize()
		{
			// Only an adult without a path gets one here, and a restored path keeps its saved
			// requirements.
			if (ActiveTamagotchi.Instance.TamagotchiID.EvolutionPhaseID == EvolutionPhaseID.Adult &&
			    currentCareerPath == null)
			{
				currentCareerPath = GetAnUnlockedCareerPathForTamagotchi(ActiveTamagotchi.Instance.TamagotchiID);
				currentCareerPath.GenerateRequirements(requirements);
			}

			if (currentCareerPath != null)
				ListenToRequirementsProgress();

			Events.Game.Evolution.OnEvolved += OnEvolved;
			Events.Game.Tamagotchi.OnSentToTown += OnSentToTown;
			Events.Game.Tamagotchi.OnNewStarted += OnNewStarted;

			Loader.OnCanUnloadCheckEvent += CanUnloadCheck;

			if (TweakPanel.BuildHasTweakPanel)
			{
				TweakPanel.UnregisterTweakableObject(this);
				TweakPanel.RegisterTweakableObject(this);
			}

			ServiceLocator.Instance.RegisterInstance<ICareerPathService>(this);
		}

		private CareerPath GetAnUnlockedCareerPathForTamagotchi(TamagotchiID tamagotchiID)
		{
			IList<CareerPath> careerPaths = CareerPaths.CareerPaths.GetCareerPaths(ActiveTamagotchi.Instance.TamagotchiID);
			for (int i = 0; i < careerPaths.Count; i++)
			{
				// This returns the first unlocked path in list order.
				if (careerPaths[i].IsLocked == false)
					return careerPaths[i];
			}

			Debug.LogWarning("There are no unlocked careers for this tama, using a locked career");
			// If every path is locked, the first one is used.
			return careerPaths[0];
		}

		private void OnNewStarted(TamagotchiID tamagotchiID)
		{
			Reset();
		}

		private void OnSentToTown(TamagotchiID tamagotchiID)
		{
			Reset();
		}

		public void Reset()
		{
			for (int i = 0; i < requirements.Count; i++)
			{
				// Each requirement is released before the list is cleared.
				requirements[i].Release();
			}
			
			hasReceivedCoinsReward = false;
			hasReceivedDiamondsReward = false;
			
			currentCareerPath = null;
			requirements.Clear();
		}

		/// <summary>
		/// Returns true if the loadable is not the texture of the current career path.
		/// </summary>
		private bool CanUnloadCheck(ILoadable loadable)
		{
			if (currentCareerPath == null)
				return true;
			
			// Keeps the current career's GUI texture from being unloaded.
			return loadable != currentCareerPath.GUITexture; 
		}

		private void OnEvolved(TamagotchiID from, TamagotchiID to)
		{
			Reset();

			// Reset runs for every evolution, but only evolving into an adult opens the careers
			// window.
			if (to.EvolutionPhaseID != EvolutionPhaseID.Adult)
				return;

			// The window opening is queued on the game state machine under WindowID.Careers, not
			// run at once.
			GameStateMachine.Instance.EnqueueSequence(() =>
			{
				Routine.Start(OpenCareerWindow());
			}, WindowID.Careers);
		}

		private IEnumerator OpenCareerWindow()
		{
			// The screen fades fully over 1.5 s, the window opens while the screen is covered, and
			// then a 0.5 s fade-out starts without being awaited.
			yield return FullScreenFade.Instance.FadeIn(1.5f).WaitForCompletionEnumerator();

			WindowID.Careers.Window.Open();

			FullScreenFade.Instance.FadeOut(0.5f);
		}

		public void StartCareerPath(CareerPath careerPath)
		{
			// Starting the path that is already current keeps its progress.
			if (currentCareerPath == careerPath)
				return;
			
			Reset();
			
			currentCareerPath = careerPath;
			currentCareerPath.GenerateRequirements(requirements);

			// Listeners are attached only after the requirements are generated.
			ListenToRequirementsProgress();
		}

		void ICareerPathService.ReportProgress(Objective careerPathRequirement)
		{
		}

		bool ICareerPathService.HasReceivedCoinsReward
		{
			get { return hasReceivedCoinsReward; }
		}
		
		bool ICareerPathService.HasReceivedDiamondsReward
		{
			get { return hasReceivedDiamondsReward; }
		}

		void ICareerPathService.ReceivedCoinsReward()
		{
			hasReceivedCoinsReward = true;
		}
		
		void ICareerPathService.ReceivedDiamondsReward()
		{
			hasReceivedDiamondsReward = true;
		}

		[TweakAction]
		public void CheatCompletion()
		{
			if (currentCareerPath == null)
			{
				Debug.LogWarning("No career active");
				return;
			}

			for (int i = 0; i < requirements.Count; i++)
			{
				requirements[i].CheatCompletion();
			}
		}

		private void ListenToRequirementsProgress()
		{
			for (int i = 0; i < requirements.Count; i++)
			{
				// Requirements that are already complete are skipped, so they never call
				// OnRequirementProgress.
				if (requirements[i].IsComplete)
					continue;
				
				requirements[i].OnProgressEvent += OnRequirementProgress;
			}
		}

		private void OnRequirementProgress(Objective requirement)
		{
			if (requirement.IsComplete)
			{
				// Unsubscribing makes each requirement report its completion only once.
				requirement.OnProgressEvent -= OnRequirementProgress;

				AchievementEvent.Send(AchievementEvent.AchievmentType.career_objective, requirement.AnalyticsName);
			}

			if (IsComplete)
			{
				// OnNewCompleted fires only the first time this career is ever completed, while
				// OnCompleted and analytics fire on every completion.
				if (currentCareerPath.HasEverCompletedCareer == false)
				{
					Singleton<PlayerData>.Instance.SetHasCareerCompleted(currentCareerPath);
					Events.Game.Careers.OnNewCompleted.Dispatch(currentCareerPath);
				}
					
				Events.Game.Careers.OnCompleted.Dispatch(currentCareerPath);
				AchievementEvent.Send(AchievementEvent.AchievmentType.career_completed, currentCareerPath.Name);
			}
		}
	}
}

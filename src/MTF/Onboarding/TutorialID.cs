using System;
using Pelsara.Framework.Enums;
using Pelsara.Framework.Services;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.UserInterface;
using UnityEngine;

namespace Pelsara.MTF.Onboarding
{
	/// <summary>
	/// One tutorial: the window it starts on and how it starts. Its completion is saved, so it
	/// can be read before any service exists; it is active while the OnboardingService runs it.
	/// The order of the TutorialIDs set is the order of the tutorials.
	/// </summary>
	[TweakableClass(TweakCategories.TUTORIALS, TitleProperty = nameof(Name))]
	public class TutorialID : EnumItem
	{
		[SerializeField] private WindowID windowID;
		[SerializeField] private bool autoStart;
		[SerializeField] private bool isSequential;
		[SerializeField] private bool isDisabled;

		private static TutorialIDs values;

		public event Action OnStartEvent;
		public event Action OnCompleteEvent;

		public WindowID WindowID { get { return windowID; } }

		/// <summary>
		/// Its window is opened for it while it is the next unfinished tutorial.
		/// </summary>
		public bool AutoStart { get { return autoStart; } }

		/// <summary>
		/// It waits until every tutorial before it is complete.
		/// </summary>
		public bool IsSequential { get { return isSequential; } }

		public bool IsDisabled { get { return isDisabled; } }

		/// <summary>
		/// A disabled tutorial counts as complete.
		/// </summary>
		[TweakableField(TweakFlag.ReadOnly)]
		public bool IsComplete
		{
			get { return isDisabled || SaveFile.GetBool(SaveKey, false); }
		}

		public bool IsActive
		{
			get { return Services.References.OnboardingService.IsReady && Services.OnboardingService.ActiveTutorial == this; }
		}

		private string SaveKey
		{
			get { return "Tutorial." + Name + ".IsComplete"; }
		}

		public bool CheckIfCanStart()
		{
			if (IsComplete || IsActive)
			{
				return false;
			}

			if (isSequential)
			{
				for (int i = 0; i < Values.Count && Values[i] != this; i++)
				{
					if (!Values[i].IsComplete)
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Called by the OnboardingService once this is its active tutorial.
		/// </summary>
		public void OnStart()
		{
			if (OnStartEvent != null)
			{
				OnStartEvent();
			}
		}

		/// <summary>
		/// Starts it outside the OnboardingService's window check, when nothing else is running.
		/// </summary>
		public void StartManually()
		{
			if (!Services.References.OnboardingService.IsReady || Services.OnboardingService.ActiveTutorial != null || !CheckIfCanStart())
			{
				return;
			}

			Services.OnboardingService.StartTutorial(this);
		}

		/// <summary>
		/// Saves the completion once. The service hears of it before the listeners, so they find no
		/// tutorial active.
		/// </summary>
		public void SetComplete()
		{
			if (IsComplete)
			{
				return;
			}

			bool wasActive = IsActive;
			SaveFile.SetBool(SaveKey, true);
			if (wasActive)
			{
				Services.OnboardingService.ReportComplete(this);
			}

			if (OnCompleteEvent != null)
			{
				OnCompleteEvent();
			}
		}

		public static TutorialIDs Values
		{
			get
			{
				if (values == null)
				{
					values = (TutorialIDs)EnumRegistry.GetEnum("eebb871891ad52b1a1bbabe5ad4acb54");
				}

				return values;
			}
		}

		private static TutorialID Get(string enumItemGuid)
		{
			return Values == null ? null : (TutorialID)Values.GetEnumItem(enumItemGuid);
		}

		public static TutorialID Arcade { get { return Get("38f47e76751454dd864ecf3bcb4bcc22"); } }
		public static TutorialID BandPractice { get { return Get("192644bcf0e35d148f315edf9c27df57"); } }
		public static TutorialID Bathing { get { return Get("f7c2a8c2afe55e3fa387a19d7feb6a8d"); } }
		public static TutorialID BuyFood { get { return Get("467150515c0b5dc6bfa0de4cbbdbb851"); } }
		public static TutorialID BuyTownItem { get { return Get("97063e71663f5c7aa301a7d1e11f1dc8"); } }
		public static TutorialID Career { get { return Get("60119d217b7053ec923279ece97e8e15"); } }
		public static TutorialID CleanUpPoo { get { return Get("10454e848b905fceb0b478495256f442"); } }
		public static TutorialID Eating { get { return Get("f449f2fa8ab55400b0785e606b113226"); } }
		public static TutorialID EggOpening { get { return Get("0fbb9d6f42475eafa4bca6eb39c042fe"); } }
		public static TutorialID Evolution { get { return Get("583a36c6cd725596900b8176a598c8bc"); } }
		public static TutorialID GoBackToHome { get { return Get("0e4b6849f2be5383bc8e8859ffb61a3d"); } }
		public static TutorialID GoOutside { get { return Get("c88e981ade5d51e789b5b4738d3318d2"); } }
		public static TutorialID LevelUp { get { return Get("cceb0f0df15c504292323d1af5cfe2ae"); } }
		public static TutorialID MatchThree { get { return Get("195ccb63a42c5efb95bb21e2d5ed5767"); } }
		public static TutorialID Petting { get { return Get("6a77771eecbe576e8de397b2decfbc86"); } }
		public static TutorialID PhotoCollection { get { return Get("043df50d3d6a5f8baa85c1b0aa11b356"); } }
		public static TutorialID PlanetHop { get { return Get("f2f7e575674c5e2d96c087cc204f2c04"); } }
		public static TutorialID Pooping { get { return Get("7e383b2db9a153f1a85a71b3ce8f63ca"); } }
		public static TutorialID Sleeping { get { return Get("231841ff39e15f4d8ce3521316a326d2"); } }
		public static TutorialID SleepingIntro { get { return Get("b64865f9c4ff51fe868a92c7bfe2a4e6"); } }
		public static TutorialID TakePhoto { get { return Get("8eb0d797616352c692efc765c37cab6a"); } }
	}
}

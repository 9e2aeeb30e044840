/*
 * Tracks progress on a minigame action, such as matching gems of one colour or tapping a piano
 * tile column, toward a required total taken from the record. SubscribeToEvents resolves the
 * action to one minigame event through GetEvent and hooks OnProgressed. OnProgressed adds each
 * event's reported amount to the serialized counter and calls ReportProgress.
 * UnsubscribeFromEvents resolves the same event again, so the handler is removed from the channel
 * it was added to. Icon and text derive from the action and its linked minigame.
 */
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Localizations;
using Pelsara.MTF.Minigames;
using Pelsara.MTF.Tools.TypesToEnums;
using System;
using UnityEngine;
using UnityEngine.Serialization;

namespace Pelsara.MTF.Objectives
{
	[EnumItem("Minigame")]
	public class MinigameObjective : Objective
	{
		/// <summary>
		/// FormerlySerializedAs lets data saved under the old field name load into this field.
		/// </summary>
		[SerializeField, FormerlySerializedAs("objectiveAction")]
		private MinigameAction minigameAction;
		[SerializeField]
		private int requiredCount;
		[SerializeField]
		private int currentCount;

		public MinigameObjective(ObjectiveRecord record)
			: base(record)
		{
			minigameAction = record.MinigameAction;
			requiredCount = record.Count;
		}

		public MinigameID MinigameID
		{
			get { return minigameAction.MinigameID; }
		}

		public MinigameAction MinigameAction
		{
			get { return minigameAction; }
		}

		public override int CurrentCount
		{
			get { return currentCount; }
		}

		public override int RequiredCount
		{
			get { return requiredCount; }
		}

		public override string Description
		{
			get
			{
				// The localization key is built from the action's name, so each action needs a
				// matching MinigameRequirement entry; the required count fills the format
				// placeholder.
				LocalizationKey localizationKey = new LocalizationKey("MinigameRequirement." + minigameAction.Name);
				return localizationKey.FormatLocalized(requiredCount);
			}
		}

		public override string AnalyticsName
		{
			get { return typeof(MinigameObjective).Name + "-" + minigameAction.Name + "-" + requiredCount; }
		}

		public override ILoadableTexture GUITexture
		{
			get { return MinigameID.GUITexture; }
		}

		protected override void SubscribeToEvents()
		{
			Events.Event<int> minigameEvent = GetEvent(minigameAction);
			minigameEvent.Subscribe(OnProgressed);
		}

		protected override void UnsubscribeFromEvents()
		{
			Events.Event<int> minigameEvent = GetEvent(minigameAction);
			minigameEvent.Unsubscribe(OnProgressed);
		}

		/// <summary>
		/// Compares against the cached static entries of MinigameAction by reference and returns
		/// the event for the first match; an action outside this list yields null.
		/// </summary>
		private Events.Event<int> GetEvent(MinigameAction objectiveAction)
		{
			if(objectiveAction == MinigameAction.MTLineClear)
			{
				return Events.Minigame.MatchThree.OnLineClear;
			}
			if(objectiveAction == MinigameAction.MTLevelsReached)
			{
				return Events.Minigame.MatchThree.OnLevelCompleted;
			}
			if(objectiveAction == MinigameAction.MTMatchBlueGems)
			{
				return Events.Minigame.MatchThree.OnBlueGemMatch;
			}
			if(objectiveAction == MinigameAction.MTMatchGreenGems)
			{
				return Events.Minigame.MatchThree.OnGreenGemMatch;
			}
			if(objectiveAction == MinigameAction.MTMatchOrangeGems)
			{
				return Events.Minigame.MatchThree.OnOrangeGemMatch;
			}
			if(objectiveAction == MinigameAction.MTMatchPurpleGems)
			{
				return Events.Minigame.MatchThree.OnPinkGemMatch;
			}
			if(objectiveAction == MinigameAction.MTMatchYellowGems)
			{
				return Events.Minigame.MatchThree.OnYellowGemMatch;
			}
			if(objectiveAction == MinigameAction.PTTapTilesColumnOne)
			{
				return Events.Minigame.PianoTiles.OnTapColumn1;
			}
			if(objectiveAction == MinigameAction.PTTapTilesColumnTwo)
			{
				return Events.Minigame.PianoTiles.OnTapColumn2;
			}
			if(objectiveAction == MinigameAction.PTTapTilesColumnThree)
			{
				return Events.Minigame.PianoTiles.OnTapColumn3;
			}
			if(objectiveAction == MinigameAction.PTTapTilesColumnFour)
			{
				return Events.Minigame.PianoTiles.OnTapColumn4;
			}
			if(objectiveAction == MinigameAction.PTEarnScore)
			{
				return Events.Minigame.PianoTiles.OnScoreEarned;
			}
			if(objectiveAction == MinigameAction.PTEarnCoins)
			{
				return Events.Minigame.PianoTiles.OnCoinEarned;
			}
			if(objectiveAction == MinigameAction.PJCollectStars)
			{
				return Events.Minigame.PlanetJump.OnStarCollected;
			}
			if(objectiveAction == MinigameAction.PJBlackHoleSunJumps)
			{
				return Events.Minigame.PlanetJump.OnBlackHoleSunJump;
			}
			if(objectiveAction == MinigameAction.PJDoJumps)
			{
				return Events.Minigame.PlanetJump.OnPlanetJump;
			}

			return null;
		}

		/// <summary>
		/// Adds the event's amount rather than one, so a single event can carry the count past the
		/// target: with 10 required and 8 done, an amount of 5 leaves 13. Once the count reaches
		/// the target, later events are ignored.
		/// </summary>
		private void OnProgressed(int amount)
		{
			if(currentCount >= RequiredCount)
			{
				return;
			}

			currentCount += amount;
			ReportProgress();
		}
	}
}

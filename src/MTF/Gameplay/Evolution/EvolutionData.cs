/*
 * Tracks how the active tamagotchi evolves. A persistent timer decides when evolution may happen,
 * and a table of points is kept for each candidate of the next phase. Feeding adds points,
 * weighted by the hunger gained, to every next-phase tamagotchi that can receive them. Once the
 * timer has finished and a next phase exists, GetTamagotchiWithMostPoints picks the target.
 * EvolveTo then swaps the active tamagotchi, clears the points, adjusts stats, restarts the timer
 * and dispatches OnEvolved.
 */
using System;
using System.Collections.Generic;
using Pelsara.Framework.Services;
using Pelsara.Framework.TweakPanel;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.General;
using Pelsara.MTF.Gameplay.Food;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.Timers;
using UnityEngine;

namespace Pelsara.MTF.Gameplay.Evolution
{
	[TweakableClass("General")]
	public class EvolutionData
	{
		[SerializeField] private PersistentTimer evolveTimer;
		[SerializeField] private Dictionary<TamagotchiID, float> tamagotchiEvolutionPoints = new Dictionary<TamagotchiID, float>();
		
		public Dictionary<TamagotchiID, float> TamagotchiEvolutionPoints
		{
			get { return tamagotchiEvolutionPoints; }
		}
		
		private TamagotchiID CurrentTamagotchiID
		{
			get { return Services.ActiveTamagotchi.TamagotchiID; }
		}
		
		public float EvolutionProgress
		{
			get { return evolveTimer.NormalizedTime; }
		}

		public float EvolutionRemainingTime
		{
			get { return evolveTimer.RemainingTimeAsSeconds; }
		}

		public EvolutionData()
		{
			// The constructor measures from the starter tamagotchi's phase, not the current one.
			// With no next phase, the timer gets a zero-length TimeSpan.
			EvolutionPhaseID nextPhase = TamagotchiID.StarterTamagotchi.EvolutionPhaseID.NextEvolutionPhaseID;
			if (nextPhase != null)
			{
				evolveTimer = new PersistentTimer(nextPhase.TimeSpanRequired, InitialTimerState.Running);
			}
			else
			{
				evolveTimer = new PersistentTimer(new TimeSpan(), InitialTimerState.Running);	
			}
		}

		public void AddPointsOnFoodGiven(FoodItem foodItem, float hungerGained)
		{
			IList<TamagotchiID> nextPhase = EvolutionPhaseIDs.GetNextPhaseTamagotchis();
			for (int i = 0; i < nextPhase.Count; i++)
			{
				TamagotchiID otherTamagotchiID = nextPhase[i];
				if (otherTamagotchiID.CanGetEvolutionPoints)
				{
					// For example, 3 points for this food category and 0.2 hunger gained add 0.6
					// points.
					int points = otherTamagotchiID.GetEvolutionPointsFromCategory(foodItem.FoodCategory);
					AddEvolutionPointsFor(otherTamagotchiID, (points * hungerGained));
				}
			}
		}

		private void AddEvolutionPointsFor(TamagotchiID evolveToTamagotchiID, float points)
		{
			// A candidate's first points are added to a seeded 0.
			if (!tamagotchiEvolutionPoints.ContainsKey(evolveToTamagotchiID))
				tamagotchiEvolutionPoints[evolveToTamagotchiID] = 0;
			
			tamagotchiEvolutionPoints[evolveToTamagotchiID] += points;
			
			Events.Game.Evolution.OnEvolvePointsAdded.Dispatch(evolveToTamagotchiID);
		}

		public bool CanEvolve()
		{
			EvolutionPhaseID nextPhase = CurrentTamagotchiID.EvolutionPhaseID.NextEvolutionPhaseID;
			return nextPhase != null && evolveTimer.IsFinished;
		}

		public TamagotchiID GetTamagotchiWithMostPoints()
		{
			EvolutionPhaseID nextPhase = CurrentTamagotchiID.EvolutionPhaseID.NextEvolutionPhaseID;
			TamagotchiID tamagotchiWithMostPoints = nextPhase != null ? nextPhase.DefaultEvolutionTarget : null;
			// Starting from 0 means only a candidate with strictly positive points can replace the
			// default target. For example, {A: 2, B: 5} picks B, while an empty table keeps the
			// default.
			float highestPoints = 0.0f;
			foreach (KeyValuePair<TamagotchiID, float> pair in tamagotchiEvolutionPoints)
			{
				if (pair.Value > highestPoints)
				{
					highestPoints = pair.Value;
					tamagotchiWithMostPoints = pair.Key;
				}
			}

			// If there is neither a default target nor any positive points, a random tamagotchi of
			// the next phase is taken.
			if (tamagotchiWithMostPoints == null)
			{
				EvolutionPhaseID nextPhaseID = CurrentTamagotchiID.EvolutionPhaseID.NextEvolutionPhaseID;
				tamagotchiWithMostPoints = nextPhaseID.GetTamagotchiInPhase().Random();
			}
			
			
			return tamagotchiWithMostPoints;
		}

		public void EvolveTo(TamagotchiID newTamagotchiID)
		{
			TamagotchiID oldID = CurrentTamagotchiID;
			Services.ActiveTamagotchi.SetNewTamagotchi(newTamagotchiID);
			// Points were earned toward the old phase's candidates, so they are dropped.
			tamagotchiEvolutionPoints.Clear();
			
			EvolutionEvent.Send(newTamagotchiID.Name, newTamagotchiID.EvolutionPhaseID.Name);

			// Dirty is set to 1, and Sleepiness is raised to at least 0.5: a value of 0.3 becomes
			// 0.5, while 0.8 is kept.
			StatType.Dirty.SetValue(1.0f);
			
			if (StatType.Sleepiness.Value < 0.5f)
				StatType.Sleepiness.SetValue(.5f);
			
			EvolutionPhaseID nextPhase = newTamagotchiID.EvolutionPhaseID.NextEvolutionPhaseID;
			// In the last phase the old timer is kept, and CanEvolve stays false because there is
			// no next phase.
			if (nextPhase != null)
			{
				evolveTimer = new PersistentTimer(nextPhase.TimeSpanRequired, InitialTimerState.Running);
			}
			
			Events.Game.Evolution.OnEvolved.Dispatch(oldID, newTamagotchiID);
		}

		public void Clear()
		{
			tamagotchiEvolutionPoints.Clear();
			EvolutionPhaseID nextPhase = CurrentTamagotchiID.EvolutionPhaseID.NextEvolutionPhaseID;
			// This requires the current tamagotchi to have a next phase.
			evolveTimer = new PersistentTimer(nextPhase.TimeSpanRequired, InitialTimerState.Running);
		}

		[TweakAction]
		private void CompleteEvolveTimer()
		{
			// Tweak panel actions that set the timer's remaining time to 0 or to 5.
			evolveTimer.SetRemainingTime(0);
		}

		[TweakAction]
		private void CompleteEvolveTimerIn5Seconds()
		{
			evolveTimer.SetRemainingTime(5);
		}
	}
}

/*
 * Groups pets under one evolution tree heading: a display text plus the pets of one or more
 * evolution phases, appended phase by phase in the order given.
 */
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Evolution;
using System.Collections.Generic;

namespace Pelsara.MTF.UI.EvolutionTree
{
	public class EvolutionTreeCategory
	{
		private string localizedText;
		private List<TamagotchiID> tamagotchiIDs = new List<TamagotchiID>();

		public EvolutionTreeCategory(EvolutionPhaseID evolutionPhaseID)
		{
			localizedText = evolutionPhaseID.DisplayName;
			AddTamasFromEvolutionPhase(evolutionPhaseID);
		}

		/// <summary>
		/// Lets several phases share one heading; if no phases are passed, the list stays empty.
		/// </summary>
		public EvolutionTreeCategory(string localizedText, params EvolutionPhaseID[] evolutionPhaseIDs)
		{
			this.localizedText = localizedText;

			for (int i = 0; i < evolutionPhaseIDs.Length; i++)
			{
				AddTamasFromEvolutionPhase(evolutionPhaseIDs[i]);
			}
		}

		public string LocalizedText
		{
			get { return localizedText; }
		}

		public List<TamagotchiID> TamagotchiIDs
		{
			get { return tamagotchiIDs; }
		}

		private void AddTamasFromEvolutionPhase(EvolutionPhaseID evolutionPhaseID)
		{
			// AddRange appends without checking, so a phase passed twice lists its pets twice.
			tamagotchiIDs.AddRange(evolutionPhaseID.GetTamagotchiInPhase());
		}
	}
}

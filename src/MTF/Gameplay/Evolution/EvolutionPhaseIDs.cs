/*
 * Holds the evolution phases as an enum container asset and, on first use, builds a map from each
 * phase to a read-only list of the Tamagotchis in it. GetNextPhaseTamagotchis follows the active
 * Tamagotchi's phase to its next phase and answers from that map. When there is no next phase it
 * gives a shared empty read-only list.
 */
namespace Pelsara.MTF.Gameplay.Evolution
{
	using Framework.Enums;
	using System.Collections.Generic;
	using System.Linq;
	using UnityEngine;

	[CreateAssetMenu(menuName = "Database/EvolutionPhaseIDs", fileName = "EvolutionPhaseIDs" )]
	public class EvolutionPhaseIDs : Enum<EvolutionPhaseID>
	{
		static readonly IList<TamagotchiID> emptyList = new List<TamagotchiID>().AsReadOnly();

		/// <summary>
		/// Groups all TamagotchiID values by their phase once; later calls return at once because
		/// the map is already set.
		/// </summary>
		static void Initialize()
		{
			if (phaseToTamagotchis != null)
				return;
			var tamagotchiIDs = TamagotchiID.Values;

			var nextPhaseTamagotchiIDs = tamagotchiIDs
				.ToLookup(p => p.EvolutionPhaseID)
				.ToDictionary(l => l.Key, l => (IList<TamagotchiID>)l.ToList().AsReadOnly() );

			phaseToTamagotchis = nextPhaseTamagotchiIDs;
		}

		static Dictionary<EvolutionPhaseID, IList<TamagotchiID>> phaseToTamagotchis;
		public static IList<TamagotchiID> GetTamagotchisWithPhase(EvolutionPhaseID evolutionPhaseID)
		{
			Initialize();
			// A phase with no Tamagotchi has no key in the map, so the dictionary indexer throws
			// KeyNotFoundException for it.
			return phaseToTamagotchis[evolutionPhaseID];
		}

		public static IList<TamagotchiID> GetNextPhaseTamagotchis()
		{
			var nextPhase = Framework.Services.Services.ActiveTamagotchi.TamagotchiID.EvolutionPhaseID.NextEvolutionPhaseID;

			if (nextPhase == null)
				return emptyList;

			return GetTamagotchisWithPhase(nextPhase);
		}
	}
}

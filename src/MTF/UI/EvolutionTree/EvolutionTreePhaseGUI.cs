/*
 * Renders one tree category by setting its heading text and populating the nested pet list from
 * the category's pet IDs.
 */
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.EvolutionTree
{
	public class EvolutionTreePhaseGUI : MonoBehaviour, IItemGUI<EvolutionTreeCategory>
	{
		[SerializeField]
		private StyledText titleText;

		[SerializeField]
		private EvolutionTreeTamagotchiGUIs evolutionTreeTamagotchiGUIs;

		public void Initialize(EvolutionTreeCategory evolutionTreeCategory)
		{
			titleText.Text = evolutionTreeCategory.LocalizedText;
			evolutionTreeTamagotchiGUIs.Populate(evolutionTreeCategory.TamagotchiIDs, true);
		}
	}
}

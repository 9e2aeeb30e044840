/*
 * Fills two text fields in Prepare with the EvolutionWindow's next pet's display name and the
 * display name of that pet's evolution phase.
 */
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.Evolution
{
	public class NewTamagotchiAnimationStepGUI : EvolutionAnimationStepGUIBase
	{
		[SerializeField]
		private StyledText tamagotchiNameText;

		[SerializeField]
		private StyledText tamagotchiPhaseText;

		protected override void Prepare()
		{
			tamagotchiNameText.Text = SingletonBehaviour<EvolutionWindow>.Instance.NextTamagotchi.DisplayName;
			tamagotchiPhaseText.Text = SingletonBehaviour<EvolutionWindow>.Instance.NextTamagotchi.EvolutionPhaseID.DisplayName;
		}
	}
}

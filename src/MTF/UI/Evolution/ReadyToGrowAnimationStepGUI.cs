/*
 * In Prepare, formats a localized ready-to-evolve template with the display name of the
 * EvolutionWindow's current pet.
 */
using Pelsara.Localizations;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.Evolution
{
	public class ReadyToGrowAnimationStepGUI : EvolutionAnimationStepGUIBase
	{
		[SerializeField]
		private StyledText messageText;

		protected override void Prepare()
		{
			messageText.Text = LocalizationKeys.EvolutionTamagotchiIsReadyToEvolve.FormatLocalized(SingletonBehaviour<EvolutionWindow>.Instance.CurrentTamagotchi.DisplayName);
		}
	}
}

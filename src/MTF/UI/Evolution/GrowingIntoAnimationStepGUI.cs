/*
 * Plays the growing-into cutscene for an evolution. It reads the current and next pet from the
 * EvolutionWindow singleton, instantiates the current phase's evolution sequence prefab, and
 * spawns the next pet's default-costume model as a child of that sequence. The sequence controller
 * plays with that model. Then the model is handed to the active pet's visual, the sequence object
 * is destroyed, and the evolution itself is committed last.
 */
using Pelsara.Framework.Services;
using Pelsara.Localizations;
using Pelsara.MTF.Animations;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Evolution;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.General;
using Pelsara.MTF.Items.Costumes;
using Pelsara.MTF.UI.Evolution;
using Pelsara.Pooling;
using System.Collections;
using UnityEngine;

namespace Pelsara.MTF.UI.Evolution
{
	public class GrowingIntoAnimationStepGUI : EvolutionAnimationStepGUIBase
	{
		protected override string WaitMessage
		{
			get { return LocalizationKeys.EvolveWindowTapToSkip.Localized; }
		}

		protected override bool ShouldWaitForTap
		{
			get { return false; }
		}

		protected override IEnumerator ShowAnimatedEnumerator()
		{
			TamagotchiID currentTamagotchiID = SingletonBehaviour<EvolutionWindow>.Instance.CurrentTamagotchi;
			ActiveTamagotchiPosition tamagotchiPosition = ActiveTamagotchiPosition.CurrentActive;
			TamagotchiID newTamagotchiID = SingletonBehaviour<EvolutionWindow>.Instance.NextTamagotchi;

			GameObject evolutionSequenceGO = Object.Instantiate(currentTamagotchiID.EvolutionPhaseID.EvolutionSequencePrefab);
			GameObject newTamaGO = SimplePool.Spawn(
				CostumeItem.None.GetPrefab(newTamagotchiID),
				evolutionSequenceGO.transform);
			// Spawned inactive; nothing in this method turns it back on.
			newTamaGO.SetActive(false);

			ActiveTamagotchiVisual.Instance.Animator.StopPlayback();
			newTamaGO.GetComponent<TamagotchiBehaviour>().SetAllowAudio(false);

			EvolutionSequenceController evoController = evolutionSequenceGO.GetComponent<EvolutionSequenceController>();
			evoController.Setup(newTamaGO);

			yield return evoController.PlayEnumerator();

			evoController.Clear();
			// The hand-over happens before the sequence object is destroyed below, because the new
			// model was spawned as a child of that object.
			tamagotchiPosition.Visual.ReplaceVisualByEvolve(newTamaGO, newTamagotchiID);

			ActiveTamagotchiVisual.Instance.PlayAnimation(TamagotchiAnimatorStates.LevelUpIdle, 0f);
			Object.Destroy(evolutionSequenceGO);

			// The evolution data changes only after the visual swap and cleanup, once the whole
			// cutscene has finished.
			Services.ActiveTamagotchi.Evolution.EvolveTo(newTamagotchiID);
		}
	}
}

/*
 * Shows each EvolutionWindow reward in turn through one reward sub-prefab, waiting for each
 * ShowEnumerator to finish before starting the next.
 */
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Generic;
using System.Collections;
using UnityEngine;

namespace Pelsara.MTF.UI.Evolution
{
	public class UnlocksAnimationStepGUI : EvolutionAnimationStepGUIBase
	{
		[SerializeField]
		private GenericRewardGUISubPrefab rewardGuiSubPrefab;

		public override bool ShouldBeDisplayed
		{
			get
			{
				// The null check comes first so Count is never read on a missing list; an empty
				// list also skips the step.
				if (SingletonBehaviour<EvolutionWindow>.Instance.Rewards == null)
				{
					return false;
				}

				return SingletonBehaviour<EvolutionWindow>.Instance.Rewards.Count > 0;
			}
		}

		protected override bool ShouldWaitForTap
		{
			get { return false; }
		}

		protected override IEnumerator ShowAnimatedEnumerator()
		{
			for (int i = 0; i < SingletonBehaviour<EvolutionWindow>.Instance.Rewards.Count; i++)
			{
				Unlocking.IUnlockable instanceReward = SingletonBehaviour<EvolutionWindow>.Instance.Rewards[i];
				// The three trailing arguments are passed as null for every reward.
				yield return rewardGuiSubPrefab.Instance.ShowEnumerator(instanceReward.GUITexture, instanceReward.DisplayName, null, null, null);
			}
		}

		/// <summary>
		/// Removes the reward sub-prefab when the step is reset.
		/// </summary>
		public override void ResetToDefault()
		{
			rewardGuiSubPrefab.Remove();
		}
	}
}

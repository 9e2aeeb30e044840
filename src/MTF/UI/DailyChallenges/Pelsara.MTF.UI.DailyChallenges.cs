/*
 * Builds the daily views. DailyChallengeGUI shows one objective's progress text, slider and
 * completion state. DailyRewardGUI shows one day of the daily reward track as complete, current or
 * locked, and DailyRewardGUIs lists those rewards.
 */
namespace Pelsara.MTF.UI.DailyChallenges
{
	public class DailyChallengeGUI : UnityEngine.MonoBehaviour, Pelsara.MTF.UI.Generic.IItemGUI<Pelsara.MTF.Objectives.Objective>
	{
		[UnityEngine.SerializeField]
		private UnityEngine.GameObject inProgressGameObject;
		
		[UnityEngine.SerializeField]
		private UnityEngine.GameObject completeGameObject;
		
		[UnityEngine.SerializeField]
		private Pelsara.MTF.UI.DailyChallenges.PositionSlider positionSlider;
		
		[UnityEngine.SerializeField]
		private Pelsara.MTF.UI.Generic.StyledText progressText;
		
		[UnityEngine.SerializeField]
		private Pelsara.MTF.UI.Generic.StyledText descriptionText;
		
		private Pelsara.MTF.Objectives.Objective currentObjective;
		
		public void Initialize(Pelsara.MTF.Objectives.Objective targetItem)
		{
			this.currentObjective = targetItem;
			this.UpdateState();
		}
		
		/// <summary>
		/// A null objective hides both state objects and leaves the texts unchanged. Otherwise
		/// exactly one of the in-progress and complete objects is active, matching IsComplete.
		/// </summary>
		private void UpdateState()
		{
			if (this.currentObjective == null)
			{
				this.inProgressGameObject.SetActive(false);
				this.completeGameObject.SetActive(false);
				return;
			}
			// The localized progress format receives the current and required counts as its two
			// arguments, for example 3 and 5.
			this.progressText.Text = Pelsara.Localizations.LocalizationKeys.CareerPathsProgressText.FormatLocalized(new System.Object[]
			{
				this.currentObjective.CurrentCount,
				this.currentObjective.RequiredCount
			});
			this.descriptionText.Text = this.currentObjective.Description;
			this.positionSlider.Value = this.currentObjective.Progress;
			this.inProgressGameObject.SetActive(!this.currentObjective.IsComplete);
			this.completeGameObject.SetActive(this.currentObjective.IsComplete);
		}
	}
	public class DailyRewardGUI : UnityEngine.MonoBehaviour, Pelsara.MTF.UI.Generic.IItemGUI<Pelsara.MTF.Player.DailyReward>
	{
		[UnityEngine.SerializeField]
		private Pelsara.MTF.UI.Generic.StyledText[] dayNumberText;
		
		[UnityEngine.SerializeField]
		private Pelsara.MTF.UI.Generic.StyledText currencyAmountStyledText;
		
		[UnityEngine.SerializeField]
		private UnityEngine.GameObject completeGameObject;
		
		[UnityEngine.SerializeField]
		private UnityEngine.GameObject currentGameObject;
		
		[UnityEngine.SerializeField]
		private UnityEngine.GameObject lockedGameObject;
		
		[UnityEngine.SerializeField]
		private UnityEngine.GameObject currencyGameObject;
		
		/// <summary>
		/// Every state object is switched off first so a reused view carries no old state, and then
		/// exactly one is turned on. IsComplete wins over IsCurrent, and a reward that is neither
		/// shows as locked. The currency object is shown in every case.
		/// </summary>
		void Pelsara.MTF.UI.Generic.IItemGUI<Pelsara.MTF.Player.DailyReward>.Initialize(Pelsara.MTF.Player.DailyReward targetItem)
		{
			// Each text in the array gets the same day number.
			for (int i = 0; i < this.dayNumberText.Length; i++)
			{
				this.dayNumberText[i].Text = targetItem.DisplayDayNumber.ToString();
			}
			this.currencyAmountStyledText.Text = targetItem.RewardAmount.ToString();
			this.completeGameObject.SetActive(false);
			this.currentGameObject.SetActive(false);
			this.lockedGameObject.SetActive(false);
			this.currencyGameObject.SetActive(true);
			if (targetItem.IsComplete)
			{
				this.completeGameObject.SetActive(true);
				return;
			}
			if (targetItem.IsCurrent)
			{
				this.currentGameObject.SetActive(true);
			}
			else
			{
				this.lockedGameObject.SetActive(true);
			}
		}
	}
	/// <summary>
	/// Closes ItemDictionaryGUI over daily rewards, with DailyRewardGUI as the per-item view; it
	/// adds no members.
	/// </summary>
	public class DailyRewardGUIs : Pelsara.MTF.UI.Generic.ItemDictionaryGUI<Pelsara.MTF.Player.DailyReward, Pelsara.MTF.UI.DailyChallenges.DailyRewardGUI>
	{
	}
}

/*
 * Shows its object only after the configured tutorial is complete, rechecking whenever that
 * tutorial completes, and drops the handler on destroy.
 */
using Pelsara.MTF.Onboarding;

namespace Pelsara.MTF.UI.Onboarding
{
	public class ShowAfterTutorial : VisibleBasedOnTutorial
	{
		protected override bool GetCanShowInternal()
		{
			return tutorialID.IsComplete;
		}

		protected override void Awake()
		{
			base.Awake();
			tutorialID.OnCompleteEvent += UpdateVisibility;
		}

		private void OnDestroy()
		{
			tutorialID.OnCompleteEvent -= UpdateVisibility;
		}
	}
}

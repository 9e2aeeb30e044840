/*
 * Shows its object only while the configured tutorial is active, rechecking when that tutorial
 * starts or completes; both handlers are removed on destroy.
 */
using Pelsara.MTF.Onboarding;

namespace Pelsara.MTF.UI.Onboarding
{
	public class ShowInTutorial : VisibleBasedOnTutorial
	{
		protected override bool GetCanShowInternal()
		{
			return tutorialID.IsActive;
		}

		protected override void Awake()
		{
			base.Awake();
			tutorialID.OnCompleteEvent += UpdateVisibility;
			tutorialID.OnStartEvent += UpdateVisibility;
		}

		private void OnDestroy()
		{
			tutorialID.OnCompleteEvent -= UpdateVisibility;
			tutorialID.OnStartEvent -= UpdateVisibility;
		}
	}
}

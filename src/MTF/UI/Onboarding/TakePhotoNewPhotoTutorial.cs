/*
 * Shown on the new-photo window: after one second it points the hand at the continue button. It
 * allows navigation only to the album pages, and it sends an event and marks the photo tutorial
 * complete when its window hides.
 */
namespace Pelsara.MTF.UI.Onboarding
{
	using System.Collections;
	using Analytics;
	using Framework.UserInterface;
	using General;
	using UI.Generic;
	using UnityEngine;

	public class TakePhotoNewPhotoTutorial : TutorialBehaviour
	{
		[SerializeField]
		private GenericButtonSubprefab continueButton;

		protected override Pelsara.MTF.Onboarding.TutorialID TutorialID
		{
			get { return Pelsara.MTF.Onboarding.TutorialID.TakePhoto; }
		}

		protected override IEnumerator PlayEnumerator()
		{
			yield return new WaitForSeconds(1f);

			TakePhotoPhotoEvent.Send();

			SingletonBehaviour<HandOverlay>.Instance.PointAt(continueButton, HandAnimation.Click, 180);
		}

		protected override bool CanPerformNavigation(WindowID windowID)
		{
			return windowID == WindowID.PhotoAlbumPages;
		}

		protected override void OnWindowHide()
		{
			TakePhotoPhotoContinueEvent.Send();

			TutorialID.SetComplete();
		}
	}
}

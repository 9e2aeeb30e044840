/*
 * Camera-screen step of the photo tutorial: one second after an analytics event it points the hand
 * at the take-photo button. It allows navigation only to the new-photo window and sends another
 * event when its window hides.
 */
namespace Pelsara.MTF.UI.Onboarding
{
	using System.Collections;
	using Analytics;
	using Framework.UserInterface;
	using General;
	using UI.Generic;
	using UnityEngine;

	public class TakePhotoTutorial : TutorialBehaviour
	{
		[SerializeField]
		private GenericButtonSubprefab takePhotoButton;

		protected override Pelsara.MTF.Onboarding.TutorialID TutorialID
		{
			get { return Pelsara.MTF.Onboarding.TutorialID.TakePhoto; }
		}

		protected override IEnumerator PlayEnumerator()
		{
			TakePhotoCameraEvent.Send();

			yield return new WaitForSeconds(1);

			SingletonBehaviour<HandOverlay>.Instance.PointAt(takePhotoButton, HandAnimation.Click);
		}

		protected override bool CanPerformNavigation(WindowID windowID)
		{
			return windowID == WindowID.NewPhoto;
		}

		protected override void OnWindowHide()
		{
			TakePhotoTakePhotoEvent.Send();
		}
	}
}

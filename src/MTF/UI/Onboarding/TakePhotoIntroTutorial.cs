/*
 * Starts the photo tutorial in town. It makes sure the football field is owned, placed and shown,
 * activates a memorable moment, refreshes the moment service, hides the active Tamagotchi and
 * moves the camera to the field. After short waits it shows a speech bubble and points the hand at
 * the field. Only the take-photo window may be opened, and hiding this tutorial's window sends an
 * analytics event.
 */
namespace Pelsara.MTF.UI.Onboarding
{
	using System.Collections;
	using Analytics;
	using Camera;
	using Framework.UserInterface;
	using Framework.Services;
	using Gameplay.Locations.Camera;
	using General;
	using Items.Town;
	using Localizations;
	using Pelsara.MTF.Memories;
	using Player;
	using UI.Generic;
	using UnityEngine;

	public class TakePhotoIntroTutorial : TutorialBehaviour
	{
		protected override Pelsara.MTF.Onboarding.TutorialID TutorialID
		{
			get { return Pelsara.MTF.Onboarding.TutorialID.TakePhoto; }
		}

		protected override IEnumerator PlayEnumerator()
		{
			// Buying, placing and showing the field happen only when it is not owned yet, so an
			// existing placement is left as it is.
			if (!TownItem.FootballField.IsOwned)
			{
				Singleton<PlayerData>.Instance.PurchaseUnlock(TownItem.FootballField);
				PlayerData.TownItemPlacement.SetTownItem(TownItem.FootballField);
				TownItem.FootballField.TownLocationID.TownItemVisual.Show(TownItem.FootballField);
			}

			MemorableMoment.MemorableMomentMametchi03.Activate();

			// Called after Activate, so the update runs with the moment already active.
			Services.TamatownMemorableMomentService.UpdateMoments();

			Gameplay.TamagotchiVisuals.ActiveTamagotchiVisual.Instance.gameObject.SetActive(false);

			CameraController.Instance.SetCameraLocation(CameraID.TownCameraIDs.FootballField);

			yield return new WaitForSeconds(1);

			TakePhotoFootballFieldEvent.Send();

			SingletonBehaviour<SpeechBubbleOverlay>.Instance.Show(LocalizationKeys.OnboardingTakePicture, true);

			yield return new WaitForSeconds(1);

			SingletonBehaviour<HandOverlay>.Instance
				.PointAt(TownItem.FootballField.TownLocationID.TownItemVisual, HandAnimation.Click, 0, 30);
		}

		protected override bool CanPerformNavigation(WindowID windowID)
		{
			return windowID == WindowID.TakePhoto;
		}

		protected override void OnWindowHide()
		{
			TakePhotoFootballMomentEvent.Send();
		}
	}
}

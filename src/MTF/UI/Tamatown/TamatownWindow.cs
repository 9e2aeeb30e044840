/*
 * Shows the town view and aims its scroll camera according to the window the player came from. On
 * show, it picks a target from the focused or previously focused window, places the camera group
 * there, and then either interpolates or snaps the main camera to it. It then waits until the town
 * tamagotchi position is available. If the active tamagotchi has a current memorable moment, a
 * coroutine blocks input, plays a celebration facing the moment, poofs the tamagotchi away, pans
 * the camera and triggers the moment. Otherwise interactions are enabled and the default windows
 * are shown.
 */
using Pelsara.Framework.Routines;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Animations;
using Pelsara.MTF.Camera;
using Pelsara.MTF.Camera.Interaction;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Locations;
using Pelsara.MTF.Gameplay.Locations.Camera;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.Memories;
using Pelsara.MTF.UI.DefaultWindows;
using Pelsara.MTF.UI.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.Tamatown
{
	[RequireComponent(typeof(DragCameraController))]
	[RequireComponent(typeof(ShowDefaultWindowsOnShow))]
	public class TamatownWindow : SingletonWindow<TamatownWindow>, IOnWindowShow, IOnWindowBackPressed
	{
		[SerializeField]
		private GameObject interactiveControls;
		[SerializeField]
		private GameObject interactionBlocker;
		[Tooltip("This value is the multiplier for determining what the camera is looking at based on the forward vector of the camera multiplied by this value")]
		[SerializeField]
		private float lookatHeuristicForwardMultiplier = 5f;
		CameraPositionGroup cameraPositionGroup;
		DragCameraController dragCameraController;
		ShowDefaultWindowsOnShow showDefaultWindowsOnShow;

		/// <summary>
		/// RequireComponent on the class keeps both components on this object, so the show handler
		/// uses them without null checks.
		/// </summary>
		protected override void OnWindowInitialized()
		{
			dragCameraController = GetComponent<DragCameraController>();
			showDefaultWindowsOnShow = GetComponent<ShowDefaultWindowsOnShow>();
		}

		void IOnWindowShow.OnWindowShow()
		{
			// The camera group is looked up on the first show and reused on later shows.
			if (cameraPositionGroup == null)
			{
				cameraPositionGroup = LocationID.Tamatown.ScrollCameras.Get<CameraPositionGroup>();
			}
			Vector3 position;
			bool interpolate;
			FindNextCameraPosition(out position, out interpolate);
			// Default windows stay hidden until OnTamaVisualAvailable finds no pending moment.
			showDefaultWindowsOnShow.HideAll();
			// The group gets its new position before the main camera moves or snaps to it, so the
			// move targets the chosen spot.
			cameraPositionGroup.SetCameraPosition(position);
			dragCameraController.SetAndUpdateCameraInteractionReceiver(cameraPositionGroup);
			if (interpolate)
			{
				Services.CameraController.MoveToCameraPosition(cameraPositionGroup, CameraMovementType.Interpolate, null);
			}
			else
			{
				Services.CameraController.SetCameraPosition(cameraPositionGroup);
			}
			Services.TamatownMemorableMomentService.UpdateMoments();
			// The rest of the setup waits until the town tamagotchi position exists.
			LocationID.TamagotchiPositionTamaTown.WaitForAvailable(OnTamaVisualAvailable);
		}

		/// <summary>
		/// No window, a window from another environment, or any unlisted window maps to outside the
		/// house. Shop, arcade, store and careers windows map to the camera outside that building.
		/// Item-shop and photo windows keep the current view, and only that branch sets interpolate
		/// to true.
		/// </summary>
		private void FindNextCameraPosition(out Vector3 position, out bool interpolate)
		{
			// When nothing has focus, the previously focused window decides.
			Window window = Services.WindowService.FocussedWindow;
			if (window == null)
			{
				window = Services.WindowService.PreviousFocussedWindow;
			}
			WindowID windowID = window != null ? window.ID : null;

			CameraID cameraID;
			if (windowID == null)
			{
				cameraID = LocationID.CameraIDs.TownCameraIDs.OutsideHouse;
			}
			else if (windowID.Environment != null && windowID.Environment != Environments.EnvironmentScene.Tamatown)
			{
				cameraID = LocationID.CameraIDs.TownCameraIDs.OutsideHouse;
			}
			else if (windowID == WindowID.NavigationWindowIDs.ClothingShop)
			{
				cameraID = LocationID.CameraIDs.TownCameraIDs.OutsideClothingShop;
			}
			else if (windowID == WindowID.NavigationWindowIDs.FoodShop)
			{
				cameraID = LocationID.CameraIDs.TownCameraIDs.OutsideGroceryStore;
			}
			else if (windowID == WindowID.Arcade)
			{
				cameraID = LocationID.CameraIDs.TownCameraIDs.OutsideArcade;
			}
			else if (windowID == WindowID.NavigationWindowIDs.Store)
			{
				cameraID = LocationID.CameraIDs.TownCameraIDs.OutsideTamaDepa;
			}
			else if (windowID == WindowID.Careers)
			{
				cameraID = LocationID.CameraIDs.TownCameraIDs.OutsidePark;
			}
			else if (windowID == WindowID.TownItemShop || windowID == WindowID.TakePhoto || windowID == WindowID.NewPhoto || windowID == WindowID.ReplacePhoto || windowID == WindowID.AlbumMoment)
			{
				// Example: a camera at (0,10,0) facing +z gives a target of (0,10,5) with the
				// default multiplier.
				Transform currentCameraTransform = CameraController.Instance.CurrentCamera.transform;
				position = currentCameraTransform.position + currentCameraTransform.forward * lookatHeuristicForwardMultiplier;
				interpolate = true;
				return;
			}
			else
			{
				cameraID = LocationID.CameraIDs.TownCameraIDs.OutsideHouse;
			}

			position = cameraID.CameraPosition.Position;
			interpolate = false;
		}

		private void OnTamaVisualAvailable()
		{
			ActiveTamagotchiPosition position = LocationID.TamagotchiPositionTamaTown.Get<ActiveTamagotchiPosition>();
			position.gameObject.SetActive(true);
			MemorableMoment currentMemorableMoment = ActiveTamagotchi.Instance.TamagotchiID.CurrentMemorableMoment;
			if (currentMemorableMoment != null)
			{
				// This only logs a warning; the moment sequence still runs.
				if (currentMemorableMoment.IsComplete)
				{
					Debug.LogWarning("Active tamagotchi should only be in new moments, never in old! Please report this warning if you did not cheat-activate the moment.");
				}
				Routine.Start(ActiveTamaInNewMomentEnumerator());
			}
			else
			{
				AllowInteractions(true);
				showDefaultWindowsOnShow.SetWindowVisibilities();
			}
		}

		/// <summary>
		/// The blocker is active exactly when the controls and camera dragging are off; the back
		/// handler relies on this.
		/// </summary>
		public void AllowInteractions(bool value)
		{
			interactionBlocker.SetActive(!value);
			interactiveControls.SetActive(value);
			dragCameraController.enabled = value;
		}



		private System.Collections.IEnumerator ActiveTamaInNewMomentEnumerator()
		{
			// Requires the current moment to be a TamaTownMemorableMoment, or the cast throws.
			TamaTownMemorableMoment activeTamaMoment = (TamaTownMemorableMoment)ActiveTamagotchi.Instance.TamagotchiID.CurrentMemorableMoment;
			activeTamaMoment.HideTamasToPoofAppear();

			ActiveTamagotchiPosition tamagotchiPosition = LocationID.TamagotchiPositionTamaTown.Get<ActiveTamagotchiPosition>();
			Vector3 momentPosition = activeTamaMoment.EnvironmentButton.transform.position;

			TamagotchiAnimatorState animationState = null;
			// A moment left of the tamagotchi (negative x difference) selects the R celebration;
			// equal or greater x selects L.
			if (momentPosition.x - tamagotchiPosition.transform.position.x < 0)
			{
				animationState = Animations.TamagotchiAnimatorStates.AdultMMCelebrateNewR;
			}
			else
			{
				animationState = Animations.TamagotchiAnimatorStates.AdultMMCelebrateNewL;
			}

			AllowInteractions(false);
			yield return new WaitForSeconds(0.5f);
			animationState.Play(0.2f);
			ActiveTamagotchiVisual.Instance.Animator.WaitForStateFinish();
			yield return new WaitForSeconds(animationState.Length);

			// Order: hide the tamagotchi, play the poof, pan the town camera to the moment over
			// 0.5, reveal the moment's tamas, then trigger it.
			tamagotchiPosition.gameObject.SetActive(false);
			ActiveTamagotchiVisual.Instance.ShowEffect(Visuals.VisualEffect.Poof);
			yield return LocationID.CameraIDs.TownCameraIDs.OutsideHouse.CameraPositionGroup.MoveToTargetPositionEnumerator(momentPosition, 0.5f);

			activeTamaMoment.PoofAppearTamas();
			yield return new WaitForSeconds(0.5f);
			Services.TamatownMemorableMomentService.TriggerMoment(activeTamaMoment);
		}

		void IOnWindowBackPressed.OnWindowBackPressed()
		{
			// Back presses are ignored while the blocker is up, for example during the moment
			// sequence.
			if (interactionBlocker.gameObject.activeInHierarchy == true)
			{
				return;
			}

			Services.WindowService.Open(WindowID.RoomWindowIDs.MainRoom, true);
		}
	}
}

/*
 * Runs the walk-out-of-house step. When the window is shown, it instantiates the walk-out sequence
 * into the House environment scene, lines it up with the active pet and starts a routine. The
 * routine waits for the sequence and then for a one-second full-screen fade. It then clears the
 * sequence, closes this window and opens the Tamatown career ceremony window. OnTamaMovedOut
 * closes the window reference saved at initialization, so initialization must happen before show.
 */
using DG.Tweening;
using Pelsara.Framework.Routines;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Environments;
using Pelsara.MTF.Gameplay.Tamatown;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Pelsara.MTF.UI.Evolution
{
	public class SendToTamatownWindow : MonoBehaviour, IOnWindowShown, IOnWindowInitialized
	{
		[SerializeField]
		private GameObject walkOutOfHouseSequencePrefab;

		private Window window;
		private TamagotchiSequenceController walkOutOfHouseSequenceController;

		void IOnWindowInitialized.OnWindowInitialized(Window window)
		{
			this.window = window;
		}

		void IOnWindowShown.OnWindowShown()
		{
			GameObject walkOutOfHouseSequenceGO = Instantiate(walkOutOfHouseSequencePrefab);
			// Instantiate places the object in the active scene; this call moves it into the House
			// environment scene.
			SceneManager.MoveGameObjectToScene(walkOutOfHouseSequenceGO, EnvironmentScene.House.Scene);
			walkOutOfHouseSequenceController = walkOutOfHouseSequenceGO.GetComponent<TamagotchiSequenceController>();

			GameObject tamaGO = ActiveTamagotchiVisual.Instance.CurrentInstance;
			// Lines the sequence up with the pet so the walk-out starts where the pet stands.
			walkOutOfHouseSequenceGO.transform.position = tamaGO.transform.position;
			walkOutOfHouseSequenceGO.transform.rotation = tamaGO.transform.rotation;

			walkOutOfHouseSequenceController.Setup(tamaGO);
			Routine.Start(WalkOutOfHouseEnumerator());
		}

		private IEnumerator WalkOutOfHouseEnumerator()
		{
			yield return walkOutOfHouseSequenceController.PlayAndWaitFor(false);
			// The window is closed only after the fade has fully completed.
			yield return SingletonBehaviour<FullScreenFade>.Instance.FadeIn(1f).WaitForCompletionEnumerator();
			OnTamaMovedOut();
		}

		private void OnTamaMovedOut()
		{
			walkOutOfHouseSequenceController.Clear();
			window.Close(false);
			WindowID.TamatownCareerCeremony.Window.Open();
		}
	}
}

/*
 * Plays the Tamatown welcome ceremony when the window is shown, then sends the active pet to town
 * and opens the egg-opening window. The show handler starts the routine only while ceremonyRoutine
 * is null, so showing the window again mid-ceremony does not start a second run.
 */
using Pelsara.Framework.Routines;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Environments;
using Pelsara.MTF.Gameplay.Tamatown;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Pelsara.MTF.UI.Evolution
{
	public class TamatownCareerCeremonyWindow : MonoBehaviour, IOnWindowInitialized, IOnWindowShow
	{
		[SerializeField]
		private GameObject tamatownWelcomeCeremonyPrefab;

		private Window window;
		private Routine ceremonyRoutine;
		private TamatownWelcomeCeremony tamatownWelcomeCeremony;

		void IOnWindowInitialized.OnWindowInitialized(Window window)
		{
			this.window = window;
		}

		void IOnWindowShow.OnWindowShow()
		{
			if (ceremonyRoutine == null)
			{
				ceremonyRoutine = Routine.Start(CeremonyEnumerator());
			}
		}

		private IEnumerator CeremonyEnumerator()
		{
			// The fade is not awaited, so it runs while the ceremony object is created and played.
			SingletonBehaviour<FullScreenFade>.Instance.FadeOut(1f);
			GameObject welcomeCeremonyGO = Instantiate(tamatownWelcomeCeremonyPrefab);
			SceneManager.MoveGameObjectToScene(welcomeCeremonyGO, EnvironmentScene.Tamatown.Scene);
			tamatownWelcomeCeremony = welcomeCeremonyGO.GetComponent<TamatownWelcomeCeremony>();

			yield return tamatownWelcomeCeremony.PlayEnumerator();

			// Holds the finished ceremony on screen for one extra second before clearing it.
			yield return new WaitForSeconds(1f);

			tamatownWelcomeCeremony.Clear();
			Services.ActiveTamagotchi.SendToTown();

			window.Close(false);
			WindowID.EggOpening.Window.Open();
			ceremonyRoutine.Stop();
			// Cleared so that a later show can start the ceremony again.
			ceremonyRoutine = null;
		}
	}
}

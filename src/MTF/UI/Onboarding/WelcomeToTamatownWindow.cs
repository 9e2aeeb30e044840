/*
 * Plays the welcome-to-town intro. Each time the window is shown it spawns the area prefab and
 * sets up its camera, then starts two routines side by side. One fades the logo out after a
 * configured delay. The other waits for the area's sequence, then destroys the spawned area and
 * closes the window.
 */
namespace Pelsara.MTF.UI.Onboarding
{
	using System.Collections;
	using DG.Tweening;
	using Framework.Routines;
	using Framework.UserInterface;
	using General;
	using Pelsara.MTF.Onboarding;
	using UI.Generic;
	using UnityEngine;
	using UnityEngine.UI;
	using Windows;

	[RequireComponent(typeof(CameraWindow))]
	public class WelcomeToTamatownWindow : MonoBehaviour, IOnWindowInitialized, IOnWindowShow
	{
		[SerializeField]
		private WelcomeToTamatownArea welcomeToTamatownPrefab;
		[SerializeField]
		private Image logo;
		[SerializeField]
		private float logoFadeDelay;

		private WelcomeToTamatownArea welcomeToTamatownInstance;
		private Window window;

		void IOnWindowInitialized.OnWindowInitialized(Window window)
		{
			this.window = window;
		}

		void IOnWindowShow.OnWindowShow()
		{
			welcomeToTamatownInstance = Instantiate(welcomeToTamatownPrefab);
			welcomeToTamatownInstance.SetupCamera();

			Routine.Start(HideLogoEnumerator());
			Routine.Start(ShowEnumerator());
		}

		private IEnumerator HideLogoEnumerator()
		{
			// logoFadeDelay is in seconds; after it, only the alpha is tweened to 0 over one
			// second, keeping the logo's color.
			yield return new WaitForSeconds(logoFadeDelay);
			var targetColor = logo.color;
			targetColor.a = 0;
			logo.DOColor(targetColor, 1f).SetEase(Ease.InOutSine);
		}

		private IEnumerator ShowEnumerator()
		{
			yield return welcomeToTamatownInstance.SequenceEnumerator();
			Destroy(welcomeToTamatownInstance.gameObject);
			window.Close();
		}
	}
}

/*
 * Lets the player pick a gender during onboarding: the buttons are wired when the window is
 * initialized, and each click stores its gender in the shared player data and then closes the
 * window through a full-screen fade.
 */
namespace Pelsara.MTF.UI.Onboarding
{
	using Framework.UserInterface;
	using General;
	using Player;
	using UI.Generic;
	using UnityEngine;
	using UnityEngine.Analytics;

	[RequireComponent(typeof(Window))]
	public class CreateProfileWindow : MonoBehaviour, IOnWindowInitialized
	{
		[SerializeField]
		private GenericButtonSubprefab boyButton;
		[SerializeField]
		private GenericButtonSubprefab girlButton;

		private Window window;

		void IOnWindowInitialized.OnWindowInitialized(Window window)
		{
			boyButton.OnClickEvent += OnBoyClicked;
			girlButton.OnClickEvent += OnGirlClicked;
			this.window = window;
		}

		private void OnGirlClicked()
		{
			Singleton<PlayerData>.Instance.SetGender(Gender.Female);
			Close();
		}

		private void OnBoyClicked()
		{
			Singleton<PlayerData>.Instance.SetGender(Gender.Male);
			Close();
		}

		private void Close()
		{
			// The window is closed from the fade's callback rather than directly, so closing waits
			// on the fade instead of happening at click time.
			SingletonBehaviour<FullScreenFade>.Instance.FadeInOut(0.5f, 1, () => window.Close(), true);
		}
	}
}

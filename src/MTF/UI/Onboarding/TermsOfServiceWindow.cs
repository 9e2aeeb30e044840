/*
 * Shows the terms-of-service window. Showing it sends an analytics event. The privacy policy and
 * EULA buttons each send an event and open the address held in the build environment. Continue
 * sends an event and closes the window through a fade, and pressing back quits the application
 * instead of leaving the window.
 */
namespace Pelsara.MTF.UI.Onboarding
{
	using Analytics;
	using Building;
	using Framework.Core;
	using Framework.UserInterface;
	using General;
	using UI.Generic;
	using UnityEngine;

	[RequireComponent(typeof(Window))]
	public class TermsOfServiceWindow : MonoBehaviour, IOnWindowInitialized, IOnWindowBackPressed, IOnWindowShown
	{
		[SerializeField]
		private GenericButtonSubprefab privacyPolicyButton;
		[SerializeField]
		private GenericButtonSubprefab eulaButton;
		[SerializeField]
		private GenericButtonSubprefab continueButton;

		private Window window;

		void IOnWindowInitialized.OnWindowInitialized(Window window)
		{
			privacyPolicyButton.OnClickEvent += OnPrivacyPolicyClicked;
			eulaButton.OnClickEvent += OnEulaButtonClicked;
			continueButton.OnClickEvent += OnContinueClicked;
			this.window = window;
		}

		/// <summary>
		/// Handlers are attached in OnWindowInitialized and removed here, so the buttons keep no
		/// delegates pointing at a destroyed component.
		/// </summary>
		private void OnDestroy()
		{
			privacyPolicyButton.OnClickEvent -= OnPrivacyPolicyClicked;
			eulaButton.OnClickEvent -= OnEulaButtonClicked;
			continueButton.OnClickEvent -= OnContinueClicked;
		}

		private void OnContinueClicked()
		{
			TermsOfServiceAcceptAndContinueEvent.Send();

			SingletonBehaviour<FullScreenFade>.Instance
				.FadeInOut(0.5f, 1, () => window.Close(), true);
		}

		private void OnEulaButtonClicked()
		{
			TermsOfServiceTermsOfServiceEvent.Send();

			// The window stays open while the page is shown outside the app, so the player can
			// come back and press continue.
			Application.OpenURL(SingletonScriptableObject<BuildEnvironment>.Instance.EulaUrl);
		}

		private void OnPrivacyPolicyClicked()
		{
			TermsOfServicePrivacyPolicyEvent.Send();

			Application.OpenURL(SingletonScriptableObject<BuildEnvironment>.Instance.PrivacyPolicyUrl);
		}

		void IOnWindowBackPressed.OnWindowBackPressed()
		{
			Application.Quit();
		}

		void IOnWindowShown.OnWindowShown()
		{
			TermsOfServiceTermsMenuEvent.Send();
		}
	}
}

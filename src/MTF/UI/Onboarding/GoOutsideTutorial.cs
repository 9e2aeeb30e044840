/*
 * Sends the player outside for the first time. The coroutine fills all stats, shows one bubble
 * that waits for a tap and one that moves on after a delay, then reveals the Tamatown button and
 * points at it. It hooks one-shot analytics to the next loading start and finish, and OnWindowHide
 * sends a final event and marks the tutorial complete.
 */
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.General;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.UI.MainButtons;
using Pelsara.MTF.Onboarding;
using System.Collections;
using UnityEngine;

namespace Pelsara.MTF.UI.Onboarding
{
    public class GoOutsideTutorial : TutorialBehaviour
    {
        protected override TutorialID TutorialID => TutorialID.GoOutside;

        protected override IEnumerator PlayEnumerator()
        {
            ActiveTamagotchi.Instance.Stats.FillAll();
            yield return new WaitForSeconds(2);

            SingletonBehaviour<SpeechBubbleOverlay>.Instance.Show(Localizations.LocalizationKeys.OnboardingGoOutsideFeelGreat);
            yield return SingletonBehaviour<SpeechBubbleOverlay>.Instance.WaitForTap();
            Analytics.GoOutsideLetsGoOutsideEvent.Send();

            SingletonBehaviour<SpeechBubbleOverlay>.Instance.Show(Localizations.LocalizationKeys.OnboardingGoOutsideLetGo);
            yield return new WaitForSeconds(1);
			// The Tamatown button is shown before its transform is fetched for the hand to point
			// at.
			SingletonBehaviour<MainButtonsWindow>.Instance.ShowTamatownButton();
			
			HandOverlay.Instance.PointAt(SingletonBehaviour<MainButtonsWindow>.Instance.GetTamatownButtonTransform(), HandAnimation.Click, 180f);
			Events.Core.Loading.OnLoadingStarted.SubscribeOnce(Analytics.GoOutsideLoadingStartEvent.Send);
			Events.Core.Loading.OnLoadingFinished.SubscribeOnce(Analytics.GoOutsideLoadingEndEvent.Send);
		}

        /// <summary>
        /// Tamatown is the only window this step allows navigation to.
        /// </summary>
        protected override bool CanPerformNavigation(WindowID windowID) => windowID == WindowID.NavigationWindowIDs.Tamatown;

        protected override void OnWindowHide()
        {
            Analytics.GoOutsideGoOutsideEvent.Send();
            TutorialID.SetComplete();
		}
    }
}

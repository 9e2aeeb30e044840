/*
 * Guides the player from Tamatown back home to the egg opening. The coroutine disables dragging,
 * shows a bubble, points at the home button and hooks GoToEggOpening to the button's click. That
 * handler sends analytics, closes Tamatown, opens the egg opening window and passes SendToTown to
 * WaitForShow. OnWindowHide unhooks the click, restores dragging and marks the tutorial complete.
 */
using Pelsara.Framework.Enums;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.General;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.UI.DefaultWindows;
using Pelsara.MTF.UI.Generic;
using System.Collections;
using UnityEngine;

namespace Pelsara.MTF.UI.Onboarding
{
    public class GoBackToHomeTutorial : TutorialBehaviour
    {
        [SerializeField]
        private GenericButtonSubprefab homeButton;
        [SerializeField]
        private UI.Touch.DragController dragController;
	
        protected override TutorialID TutorialID => TutorialID.GoBackToHome;

        protected override IEnumerator PlayEnumerator()
        {
            dragController.enabled = false;
            yield return new WaitForSeconds(1);

            SingletonBehaviour<SpeechBubbleOverlay>.Instance.Show(Localizations.LocalizationKeys.OnboardingGoBackHomeNewArrival);
            yield return new WaitForSeconds(1);
            GoBackToHomeTamatown2Event.Send();

            HandOverlay.Instance.PointAt(homeButton, HandAnimation.Click, 180f);
            // The click handler is added only after the hand appears, and it stays attached until
            // OnWindowHide removes it.
            homeButton.OnClickEvent += GoToEggOpening;
        }

        private void GoToEggOpening()
        {
            GoBackToHomeGoHomeEvent.Send();
            // SubscribeOnce ties each analytics event to just the next loading start and the next
            // loading finish.
            Events.Core.Loading.OnLoadingStarted.SubscribeOnce(GoBackToHomeLoadingStart3Event.Send);
            Events.Core.Loading.OnLoadingFinished.SubscribeOnce(GoBackToHomeLoadingEnd3Event.Send);
            WindowID.NavigationWindowIDs.Tamatown.Window.Close(false);
            WindowID.EggOpening.Window.Open().WaitForShow(Singleton<ActiveTamagotchi>.Instance.SendToTown);
        }

        protected override void OnWindowHide()
        {
            homeButton.OnClickEvent -= GoToEggOpening;
            dragController.enabled = true;
            TutorialID.SetComplete();
        }

        /// <summary>
        /// Only the egg opening window may be navigated to, which matches the window that
        /// GoToEggOpening opens.
        /// </summary>
        protected override bool CanPerformNavigation(WindowID windowID) => windowID == WindowID.EggOpening;
    }
}

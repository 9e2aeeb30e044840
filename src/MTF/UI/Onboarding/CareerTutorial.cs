/*
 * Walks the player through choosing a career. After a short delay the coroutine shows two speech
 * dialogs, points the hand at the study button and polls the career service each frame until a
 * career path is set. It then explains the objectives, opens the default back button window and
 * points the hand at its button. OnWindowHide sends the close and complete analytics events on
 * either side of marking the tutorial complete.
 */
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.General;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.UI.CareerProgress;
using Pelsara.MTF.UI.DefaultWindows;
using Pelsara.MTF.UI.Generic;
using System.Collections;
using UnityEngine;

namespace Pelsara.MTF.UI.Onboarding
{
    public class CareerTutorial : TutorialBehaviour
    {
        [SerializeField]
        private CareersWindow careersWindow;
        [SerializeField]
        private GenericButtonSubprefab studyButton;

        protected override TutorialID TutorialID => TutorialID.Career;

        protected override IEnumerator PlayEnumerator()
        {
            yield return new WaitForSeconds(2);

            CareerWelcomeEvent.Send();
            SingletonBehaviour<SpeechDialogOverlay>.Instance.Show(LocalizationKeys.OnboardingCareerTamagotchiHaveCareers, SpeechDialogLocation.Top, SpeechDialogImage.Smile);
            // The first dialog stays up until the player taps it; the next one moves on after a
            // fixed delay instead.
            yield return SingletonBehaviour<SpeechDialogOverlay>.Instance.WaitForTap();

            // The text is filled with the active Tamagotchi's display name and the name of the
            // career path the window is showing.
            SingletonBehaviour<SpeechDialogOverlay>.Instance.Show(LocalizationKeys.OnboardingCareerThisTamagotchiWantsToBeThat.FormatLocalized(ActiveTamagotchi.Instance.TamagotchiID.DisplayName, careersWindow.DisplayingCareerPath.DisplayName), SpeechDialogLocation.Top, SpeechDialogImage.Smile);
            yield return new WaitForSeconds(1);
            HandOverlay.Instance.PointAt(studyButton, HandAnimation.Click);

            // Polled each frame with no timeout; the step waits here until CurrentCareerPath is no
            // longer null.
            while (Services.CareerPathService.CurrentCareerPath == null)
                yield return null;

            CareerStudyEvent.Send();
            SingletonBehaviour<SpeechDialogOverlay>.Instance.Hide();
            HandOverlay.Instance.Hide();

            yield return new WaitForSeconds(2);

            // This dialog is not hidden afterwards; it is still showing when the back button
            // window is opened and pointed at.
            SingletonBehaviour<SpeechDialogOverlay>.Instance.Show(LocalizationKeys.OnboardingCareerCompleteObjectives.FormatLocalized(careersWindow.DisplayingCareerPath.DisplayName), SpeechDialogLocation.Middle, SpeechDialogImage.Smile);
            yield return new WaitForSeconds(3);

            WindowID.DefaultBackButton.Window.Open();
            HandOverlay.Instance.PointAt(SingletonBehaviour<DefaultBackButton>.Instance.GetButtonTransform(), HandAnimation.Click);
        }

        protected override void OnWindowHide()
        {
            CareerCloseEvent.Send();
            TutorialID.SetComplete();

            CareerCompleteEvent.Send();
        }
    }
}

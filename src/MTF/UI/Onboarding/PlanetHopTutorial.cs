/*
 * Shows a tap-to-jump dialog and sends the welcome event. It then waits for the player's first
 * click in the planet hop window, hides the dialog and marks the tutorial complete inside
 * PlayEnumerator, since this class has no OnWindowHide override.
 */
using System.Collections;
using Pelsara.Localizations;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.General;
using Pelsara.MTF.Minigames.PlanetHop.UI;
using Pelsara.MTF.Onboarding;
using UnityEngine;

namespace Pelsara.MTF.UI.Onboarding
{

    public class PlanetHopTutorial : TutorialBehaviour
    {
        [SerializeField]
        private PlanetHopWindow planetHopWindow;
        
        protected override TutorialID TutorialID => TutorialID.PlanetHop;

        protected override IEnumerator PlayEnumerator()
        {
            PlanetHopWelcomeEvent.Send();
            SpeechDialogOverlay.Instance.Show(
                LocalizationKeys.OnboardingPlanetHopTapToJump.Localized,
                SpeechDialogLocation.Top,
                SpeechDialogImage.Smile);

            // The tutorial ends on this first click.
            yield return planetHopWindow.WaitForClick();
            SpeechDialogOverlay.Instance.Hide();

            TutorialID.SetComplete();
        }
    }

}

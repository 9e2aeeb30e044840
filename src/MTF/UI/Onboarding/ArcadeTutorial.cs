/*
 * Runs the arcade tutorial. It sends the welcome analytics event, shows two bottom speech dialogs
 * that each wait for a tap, hides the dialog and marks the tutorial complete.
 */
using System.Collections;
using Pelsara.Localizations;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.General;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.UI.Onboarding;

namespace Pelsara.MTF.UI.Onboarding
{
    public class ArcadeTutorial : TutorialBehaviour
    {
        protected override TutorialID TutorialID => TutorialID.Arcade;

        protected override IEnumerator PlayEnumerator()
        {
            ArcadeWelcomeEvent.Send();

            SingletonBehaviour<SpeechDialogOverlay>.Instance.Show(LocalizationKeys.OnboardingArcadePlayToEarn, SpeechDialogLocation.Bottom, SpeechDialogImage.Smile);
            // Each dialog stays up until the player taps.
            yield return SingletonBehaviour<SpeechDialogOverlay>.Instance.WaitForTap();
            
            SingletonBehaviour<SpeechDialogOverlay>.Instance.Show(LocalizationKeys.OnboardingArcadePlayCostsEnergy, SpeechDialogLocation.Bottom, SpeechDialogImage.Smile);
            yield return SingletonBehaviour<SpeechDialogOverlay>.Instance.WaitForTap();

            SingletonBehaviour<SpeechDialogOverlay>.Instance.Hide();

            // The tutorial is marked complete only after both dialogs have been dismissed.
            TutorialID.SetComplete();
        }
    }
}

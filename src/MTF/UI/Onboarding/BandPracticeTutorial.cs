/*
 * Runs the band practice tutorial. It sends the welcome event, shows one top speech dialog until
 * it is tapped, hides the dialog and marks the tutorial complete.
 */
using System.Collections;
using Pelsara.Localizations;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.General;
using Pelsara.MTF.Onboarding;

namespace Pelsara.MTF.UI.Onboarding
{
    public class BandPracticeTutorial : TutorialBehaviour
    {
        protected override TutorialID TutorialID => TutorialID.BandPractice;

        protected override IEnumerator PlayEnumerator()
        {
            BandPracticeWelcomeEvent.Send();
            // This passes the localized string, not the key.
            SingletonBehaviour<SpeechDialogOverlay>.Instance.Show(LocalizationKeys.OnboardingPianoTilesTapNotes.Localized,
                SpeechDialogLocation.Top, SpeechDialogImage.Smile);

            yield return SingletonBehaviour<SpeechDialogOverlay>.Instance.WaitForTap();

            SingletonBehaviour<SpeechDialogOverlay>.Instance.Hide();
            TutorialID.SetComplete();
        }
    }
}
